/*
 * Names texture properties commonly found on shaders, plus an Other value.
 */
using System;

namespace GARRITIX
{
	[Serializable]
	public enum CommonShaderProperties
	{
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other
	}
}
