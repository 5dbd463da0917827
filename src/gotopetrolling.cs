/*
 * RAIN action that sets canpetrol to true in working memory and destroys the GameObject stored
 * under closetopoint, reporting success each time Execute runs.
 */
using UnityEngine;
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
[RAINAction]
public class gotopetrolling : RAINAction
{
	
	
	public gotopetrolling():base(){}
	public override  void Start (AI ai){
		base.Start(ai);
	}
	
	public override RAINAction.ActionResult Execute (AI ai)
	{
				ai.WorkingMemory.SetItem<bool>("canpetrol",true);
		awenclass.deleteObject(ai.WorkingMemory.GetItem<GameObject>("closetopoint"));
				return RAINAction.ActionResult.SUCCESS;
	}
	public override  void Stop (AI ai){
		base.Stop(ai);
	}

	
}
