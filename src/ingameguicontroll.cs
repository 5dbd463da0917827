/*
 * Routes the Fire and zoom buttons and the zoom slider to a gun: the gun set in the inspector in
 * scene 2, and the static weaponManager.Gun elsewhere.
 */
using UnityEngine;

public class ingameguicontroll : MonoBehaviour
{
   public 	dfTextureSprite  zoombackground;
   public 	dfSlider zoomslider;

    public GunHanddle gun;
	int zoom;



    // Use this for initialization
    void Start()
	{
		if(zoomslider)
		{
			// The stored value is what the first slider change is compared with.
			zoom = (int)zoomslider.Value;
		}
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "Fire")
		{

			if (Application.loadedLevel == 2)
            {
                gun.Shoot();
            }
            else
				weaponManager.Gun.Shoot();
		}

		if(control.name == "zoom")
		{
            if (Application.loadedLevel == 2)
            {
                gun.Zoom();
            }
            else
            weaponManager.Gun.Zoom();
		}
	}

	public void OnValueChanged(dfControl control, float value)
	{
		// A move of the slider below the stored value adjusts by -1, and any other move adjusts by
		// +1. For example, going from 3 to 2 gives -1 and stores 2.
		if(zoomslider.Value < zoom)
		{
            if (Application.loadedLevel == 2)
            {
                gun.ZoomAdjust(-1);
            }
            else
                weaponManager.Gun.ZoomAdjust(-1);
		}
		else
        {
           if(Application.loadedLevel==2)
            gun.ZoomAdjust(1);
            else
                weaponManager.Gun.ZoomAdjust(1);
        }
		zoom = (int)zoomslider.Value;
		
	}



}
