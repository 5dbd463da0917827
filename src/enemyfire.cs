using UnityEngine;
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
[RAINAction]
public class enemyfire : RAINAction
{
	GameObject muzzel;
	GameObject firingposition;
	public enemyfire():base(){}
	public override  void Start (AI ai){

		// Loaded on every Start; null when no GameObject resource has this name.
		muzzel=Resources.Load("SniperMuzzleFire") as GameObject;
	
		// Null when the body has no child named Firingposition.
		firingposition=FireEnemy.getfirigposition(ai.Body.gameObject);
		base.Start(ai);
	}
	
	public override RAINAction.ActionResult Execute (AI ai)
	{
	
			FireEnemy.bulletFire(muzzel,firingposition);
	
		return RAINAction.ActionResult.SUCCESS;
	}
	public override  void Stop (AI ai){
		base.Stop(ai);
	}

	
}
