/*
 * RAIN action whose Execute triggers fireanimationevent on the body's fiinganimationevent
 * component and always reports success; Start and Stop only defer to the base.
 */
using RAIN.Core;
using RAIN.Action;
using RAIN.Memory;
using UnityEngine;

	[RAINAction]
	public class level3enemyfire:RAINAction
	{
	public level3enemyfire():base(){}
		public override  void Start (AI ai){
			
		
			base.Start(ai);
		}
		
		public override RAINAction.ActionResult Execute (AI ai)
		{
		
			ai.Body.GetComponent<fiinganimationevent>().fireanimationevent();
			
			return RAINAction.ActionResult.SUCCESS;
		}
		public override  void Stop (AI ai){
			base.Stop(ai);
		}
		
		
	}
