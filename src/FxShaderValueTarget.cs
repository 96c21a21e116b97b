/*
 * Receives animated values from FxShaderValueController and writes them to materials and lights.
 * Awake registers the component with RootScript so controllers can look it up. SetValue writes a
 * float or color to this component's own renderers. SetHeroShaderValue writes to every renderer
 * under the lobby's leader and two party avatars, plus the extra hero objects. SetLightIntensity
 * sets every light token whose name matches. Null renderers, objects and lights are skipped, as
 * are renderers whose material lacks the property.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



class FxShaderValueTarget : MonoBehaviour
{
	[System.Serializable]
	public class LightToken
	{
		public Light light;
		public string lightName = string.Empty;
	}
	
	[SerializeField]
	private Renderer[] renderers;	// BG나 ubject
	
	[SerializeField]
	private LightToken[] lights;	
	
	[SerializeField]
	private GameObject[] additionalHeroObjects;
	
	void Awake()
	{
		RootScript.Register<FxShaderValueTarget> (this);
	}
	
	public void SetLightIntensity(string lightName, float intensity)
	{
		for(int i=0, count=lights.Length; i<count; ++i)
		{
			LightToken lt = lights[i];
			
			if(lt.lightName != lightName)
			{
				continue;
			}
			
			if(lt.light == null)
			{
				continue;
			}
			
			lt.light.intensity = intensity;
		}
	}
	
	public void SetHeroShaderValue(string valueName, float value)
	{
		foreach(Avatar avatar in getAllLobbyAvatar())
		{
			// GetComponentsInChildren includes the avatar's own renderer and by default skips
			// inactive children. It is queried on every call, so avatars swapped in the lobby are
			// picked up.
			Renderer[] heroesRenderers = avatar.transform.GetComponentsInChildren<Renderer>();
			
			setValue(heroesRenderers, valueName, value);
		}
		
		for(int i=0, count=additionalHeroObjects.Length; i<count; ++i)
		{
			GameObject go = additionalHeroObjects[i];
			
			if(go == null)
			{
				continue;
			}
			
			Renderer[] heroesRenderers = go.transform.GetComponentsInChildren<Renderer>();
			
			setValue(heroesRenderers, valueName, value);
		}
	}
	
	public void SetHeroShaderValue(string valueName, Color value)
	{
		foreach(Avatar avatar in getAllLobbyAvatar())
		{
			Renderer[] heroesRenderers = avatar.transform.GetComponentsInChildren<Renderer>();
			
			setValue(heroesRenderers, valueName, value);
		}
		
		for(int i=0, count=additionalHeroObjects.Length; i<count; ++i)
		{
			GameObject go = additionalHeroObjects[i];
			
			if(go == null)
			{
				continue;
			}
			
			Renderer[] heroesRenderers = go.transform.GetComponentsInChildren<Renderer>();
			
			setValue(heroesRenderers, valueName, value);
		}
	}
	
	/// <summary>
	/// 이 쉐이더의 값을 변경시킨다.
	/// </summary>
	public void SetValue(string valueName, float value)
	{
		setValue(renderers, valueName, value);
	}
	
	public void SetValue(string valueName, Color value)
	{
		setValue(renderers, valueName, value);
	}
	
	/// <summary>
	/// Yields the leader, party 1 and party 2 avatars in that order, skipping empty slots. It needs
	/// a LobbyBGRoot registered with RootScript.
	/// </summary>
	private IEnumerable<Avatar> getAllLobbyAvatar()
	{
		LobbyBGRoot bgRoot = RootScript.Get<LobbyBGRoot>();
		
		Avatar avatar = bgRoot.GetNode(Player_Info.ePartySlot.eLeader).Avatar;
		
		if(avatar != null)
		{
			yield return avatar;
		}
		
		avatar = bgRoot.GetNode(Player_Info.ePartySlot.eParty_1).Avatar;
		
		if(avatar != null)
		{
			yield return avatar;
		}
		
		avatar = bgRoot.GetNode(Player_Info.ePartySlot.eParty_2).Avatar;
		
		if(avatar != null)
		{
			yield return avatar;
		}
	}
	
	
	private void setValue(Renderer[] targetRenderers, string valueName, float value)
	{
		for(int i=0, count=targetRenderers.Length; i<count; ++i)
		{
			Renderer r = targetRenderers[i];
			
			if(r == null)
			{
				continue;
			}
			
			// Renderer.material returns this renderer's own material instance, so the change
			// leaves the shared asset and other renderers untouched.
			Material material = r.material;
			
			// Properties the shader lacks are skipped rather than set.
			if(material == null || material.HasProperty(valueName) == false)
			{
				continue;
			}
			
			material.SetFloat(valueName, value);
		}
	}
	
	private void setValue(Renderer[] targetRenderers, string valueName, Color value)
	{
		for(int i=0, count=targetRenderers.Length; i<count; ++i)
		{
			Renderer r = targetRenderers[i];
			
			if(r == null)
			{
				continue;
			}
			
			Material material = r.material;
			
			if(material == null || material.HasProperty(valueName) == false)
			{
				continue;
			}
			
			material.SetColor(valueName, value);
		}
	}
}
