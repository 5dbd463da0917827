/*
 * RAIN action that on Start loads the SniperMuzzleFire prefab and finds the body's Firingposition
 * child. On each Execute it fires through FireEnemy and reports success.
 */
using UnityEngine;
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
[RAINAction]
public class enemyfire : RAINAction
{
	GameObject muzzle;
	GameObject firingposition;
	public enemyfire():base(){}
	public override  void Start (AI ai){

		muzzle=Resources.Load("SniperMuzzleFire") as GameObject;
	
		firingposition=FireEnemy.getfiringposition(ai.Body.gameObject);
		base.Start(ai);
	}
	
	public override RAINAction.ActionResult Execute (AI ai)
	{
	
			FireEnemy.bulletFire(muzzle,firingposition);
	
		return RAINAction.ActionResult.SUCCESS;
	}
	public override  void Stop (AI ai){
		base.Stop(ai);
	}

	
}
