/*
 * Serializable enum naming common shader texture properties, with Other for the rest.
 */
namespace GARRITIX
{
    [System.Serializable]
    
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
