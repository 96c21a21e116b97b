/*
 * Replaces materials whose shader name appears in srcShaderList with a copy of changeMaterial that
 * keeps the old main texture, on this object's renderer alone or on its children too; Start does
 * this for itself only when isSelf is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeMaterial : MonoBehaviour {
	
	
	public bool isSelf;
	public bool isIncludeChildren;
	public List<Shader> srcShaderList;
	public Material changeMaterial;
	
	void Start()
	{
		if(isSelf == false)
			return;
		
		ChangeMat(gameObject);
	}
	
	public void ChangeMat(GameObject obj)
	{
		if(null == obj)
			return;
		
		if(null == changeMaterial)
		{
			Debug.LogWarning("ChangeMat - changeMaterial is null!!");
			return ;
		}
		Renderer[] rendererChildArray = new Renderer[0];
		if(isIncludeChildren)
		{
			rendererChildArray = obj.GetComponentsInChildren<Renderer>();
		}
		else
		{
			// Without children only this object's own renderer is used; if it has none, the null
			// entry is skipped by the loop.
			rendererChildArray = new Renderer[1];
			rendererChildArray[0] = obj.GetComponent<Renderer>();
		}
		for(int i = 0; i < rendererChildArray.Length; ++i)
		{
			Renderer rendererChild = rendererChildArray[i];
			if(null == rendererChild || null == rendererChild.material)
				continue;
			
			for(int j = 0; j < srcShaderList.Count; ++j)
			{
				Shader shader = srcShaderList[j];
				if(null != shader && rendererChild.material.shader.name == shader.name)
				{
					// Each match gets its own copy, so setting the texture never changes
					// changeMaterial itself.
					Material newMaterial = Instantiate(changeMaterial) as Material;
					newMaterial.mainTexture = rendererChild.material.mainTexture;
					rendererChild.material = newMaterial; 
				}
			}
		}
	}
}
