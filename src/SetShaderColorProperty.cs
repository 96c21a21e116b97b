/*
 * Tints the skinned meshes in the children for a limited time by writing a color property on
 * materials that use one of three known shaders. Initialize sets lifeTime and which property is
 * used. Activate restarts Coroutine_SetShaderColorProperty, which applies color, waits one frame
 * end plus lifeTime seconds, then ClearColor writes black to the same property.
 */
using UnityEngine;
using System.Collections;

public class SetShaderColorProperty : MonoBehaviour
{
    public enum ShaderPropertyType
    {
        AddColor = 0, AddColor2, 
    }

    SkinnedMeshRenderer[] smrs;

    /// <summary>
    /// Resolved once for the class; materials on any other shader are skipped by SetColor and
    /// ClearColor.
    /// </summary>
    private static Shader[] Shaders = new Shader[]{
        Shader.Find("Norvaria/Mobile/Diffuse-Add"), 
        Shader.Find("Norvaria/Mobile/Diffuse-Add-Rim"),
        Shader.Find("Norvaria/Mobile/Diffuse-Add-BasePassAttachLight")
    };

    private static string[] ShaerPropertyNames = new string[]{ "_AddColor", "_AddColor2" };
    /// <summary>
    /// Indexes ShaerPropertyNames, so it must stay 0 or 1.
    /// </summary>
    public int shaderPropertyIndex = 0;

    public Color color = Color.white;
    protected bool useCustomColor = false;
    protected Color customColor = Color.white;
    public float lifeTime = 0.0f;

    void Awake()
    {
        smrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
    }

    public void Initialize(float lifeTime, ShaderPropertyType shaderPropertyType = ShaderPropertyType.AddColor)
    {
        this.lifeTime = lifeTime;
        shaderPropertyIndex = (int)shaderPropertyType;
    }

    public void Activate()
    {
		if(smrs == null || smrs.Length == 0)
			return;

		StopAllCoroutines();
        StartCoroutine(Coroutine_SetShaderColorProperty());
    }

    IEnumerator Coroutine_SetShaderColorProperty()
    {
        SetColor(color);

        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(lifeTime);
        
        ClearColor();
    }

    public void SetColor(Color i_color)
    {
        color = i_color;

        // Once UseCustomColor has been called, customColor replaces every color passed in.
        if (useCustomColor)
        {
            color = customColor;
        }
        
        for (int i = 0; i < smrs.Length; ++i)
        {
            // Renderer.material hands each renderer its own material instance, so the shared asset
            // is left unchanged.
            if (null == smrs[i].material)
            {
                continue;
            }

            for (int j = 0; j < Shaders.Length; ++j)
            {
                if (smrs[i].material.shader == Shaders[j])
                {
                    smrs[i].material.SetColor(ShaerPropertyNames[shaderPropertyIndex], color);
                    break;
                }
            }
        }
    }

    public void ClearColor()
    {
        // Resetting the field means a later Activate without SetColor applies white.
        color = Color.white;

        for (int i = 0; i < smrs.Length; ++i)
        {
            if (null == smrs[i].material)
            {
                continue;
            }

            for (int j = 0; j < Shaders.Length; ++j)
            {
                if (smrs[i].material.shader == Shaders[j])
                {
                    smrs[i].material.SetColor(ShaerPropertyNames[shaderPropertyIndex], Color.black);
                    break;
                }
            }
        }
    }

    public void UseCustomColor(Color color)
    {
        useCustomColor = true;
        customColor = color;
    }
}
