/*
 * Holds a list of Shader assets in a serialized, Inspector-editable field.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderList : MonoBehaviour 
{
	public List<Shader> shaderList = new List<Shader>();
}
