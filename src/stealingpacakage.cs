/*
 * Tracks two packages taken by objects named 'sforce1' and 'sforce2' entering this trigger. Each
 * first entry hides that package's follow button, destroys the entering object, records its steam
 * object's position, activates the extra enemies and marks a drop as pending. Update then runs
 * that package's own timer up to stealingtime. It then spawns a replacement at the recorded
 * position and reattaches the button to the replacement's 'pointer' child. flag1 and flag2 make
 * each theft count once.
 */
using UnityEngine;

public class stealingpacakage : MonoBehaviour {

	public GameObject steam1;
	public GameObject steam2;
	public bool flag1;
	public bool flag2;
	public float stealingtime;
	public GameObject s1;
	public GameObject s2;
	private Vector3 s1position;
	private Vector3 s2position;
	public GameObject[] newenemies;
	public GameObject[] newpositions;
	public dfButton btn1;
	public dfButton btn2;
	/// <summary>
	/// The timers start at zero and are never reset, so each package drops at most once per
	/// component.
	/// </summary>
	private float timer1, timer2;
	private bool drop1pending, drop2pending;
	void OnTriggerEnter(Collider obj)
	{
		if(obj.name=="sforce2"&&!flag2)
		{
			// Only the sforce2 theft raises the level's enemy total by 5 and refreshes the
			// killed/total label, so 3/10 becomes 3/15.
			Gamemanager.totalenemyinlevel+=5;
			GameObject.FindWithTag("enemykilled").GetComponent<dfLabel>().Text=Gamemanager.enemyKilled+"/"+Gamemanager.totalenemyinlevel;
			btn2.GetComponent<dfFollowObject>().GetComponent<dfButton>().IsVisible=false;
			btn2.GetComponent<dfFollowObject>().enabled=false;
			Destroy(obj.gameObject);
			s2position=steam2.transform.position;
			flag2=true;
			drop2pending=true;
			enableAll();
		}


		if(obj.name=="sforce1"&&!flag1)
		{
			btn1.GetComponent<dfFollowObject>().GetComponent<dfButton>().IsVisible=false;
			btn1.GetComponent<dfFollowObject>().enabled=false;
			Destroy(obj.gameObject);
			flag1=true;
			s1position=steam1.transform.position;
			enableAll();
			drop1pending=true;
		}
	}

	private void enableAll()
	{
		// newpositions is indexed with newenemies' length, so it needs at least as many entries; a
		// second theft sets the same objects active again.
		for(int i=0;i<newenemies.Length;i++)
		{
			newenemies[i].SetActive(true);
			newpositions[i].SetActive(true);
		}
	}




	void Update()
	{
		// Each package drops stealingtime after its own theft, once.
		if(drop1pending)
		{
			timer1+=Time.deltaTime;
				if(timer1>=stealingtime)
				{
					GameObject s1pointdrop=Instantiate(s1,s1position,Quaternion.identity)as GameObject;
					btn1.GetComponent<dfFollowObject>().attach=s1pointdrop.transform.FindChild("pointer").gameObject;
					btn1.GetComponent<dfFollowObject>().GetComponent<dfButton>().IsVisible=true;
					btn1.GetComponent<dfFollowObject>().enabled=true;
					drop1pending=false;
				}
		}
		if(drop2pending)
		{
			timer2+=Time.deltaTime;
				if(timer2>=stealingtime)
				{
					GameObject s2pointdrop=Instantiate(s2,s2position,Quaternion.identity)as GameObject;
					btn2.GetComponent<dfFollowObject>().attach=s2pointdrop.transform.FindChild("pointer").gameObject;
					btn2.GetComponent<dfFollowObject>().GetComponent<dfButton>().IsVisible=true;
					btn2.GetComponent<dfFollowObject>().enabled=true;
					drop2pending=false;
				}
		}
		
		}
}
