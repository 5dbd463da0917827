/*
 * RAIN behavior-tree action that stores the AI passed to Start in enemyai and does nothing else;
 * Execute always reports success.
 */
using UnityEngine;
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
[RAINAction]
public class assignaivalues : RAINAction
{
public AI enemyai;
	public assignaivalues():base(){}
	public override  void Start (AI ai){
	enemyai=ai;
		base.Start(ai);
	}
	
	public override RAINAction.ActionResult Execute (AI ai)
	{
	
				return RAINAction.ActionResult.SUCCESS;
	}
	public override  void Stop (AI ai){
		base.Stop(ai);
	}

	
}
