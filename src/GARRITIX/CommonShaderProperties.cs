/*
 * Serializable enum of shader property names, numbered 0 to 5, with Other as 6.
 */
using System;

namespace GARRITIX
{
	[Serializable]
	public enum CommonShaderProperties
	{
		_MainTex = 0,
		_BumpMap = 1,
		_Cube = 2,
		_DecalTex = 3,
		_Detail = 4,
		_ParallaxMap = 5,
		Other = 6
	}
}
