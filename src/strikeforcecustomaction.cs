/*
 * RAIN action that fires through the body's strikeforcefire component only while a body exists and
 * enemyinsight holds an object in working memory. It reports success either way.
 */
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
using UnityEngine;
[RAINAction]
public class strikeforcecustomaction:RAINAction
{
	public strikeforcecustomaction():base(){}
	public override  void Start (AI ai){
		base.Start(ai);
	}
	
	public override RAINAction.ActionResult Execute (AI ai)
	{
		if(ai.Body!=null && ai.WorkingMemory.GetItem<GameObject>("enemyinsight")!=null){
			ai.Body.GetComponent<strikeforcefire>().Fire();
		}
				return RAINAction.ActionResult.SUCCESS;
	}
	public override  void Stop (AI ai){
		base.Stop(ai);
	}

	
}
