/*
 * Fades out objects on the "CullingObject" layer that stand between the avatar and the main
 * camera, and fades them back in once they no longer do. Every checkCullingTime seconds,
 * CullingObjectProcess sweeps the avatar's rigidbody toward the camera, switches newly hit objects
 * to a transparent shader after saving their shader name, and moves objects that are no longer hit
 * from the hide set to the show set. Every frame, Update lowers alpha in the hide set and raises
 * it in the show set, restoring the saved shader and dropping an object once it is fully opaque.
 * After each sweep, an object sits in at most one of the two sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class CullingObjectFromAvatar : MonoBehaviour 
{
	public class CullingObject
	{
		public GameObject obj;
		public string shaderName = string.Empty;
	}

	protected Dictionary<GameObject, GameObject> dictionaryCollisionObject = new Dictionary<GameObject, GameObject>();

	private Avatar m_avatar;
	protected Transform avatarRigidbodyTransform;
	protected CameraController savedMainCameraController;
	protected Transform savedMainCameraControllerTransform;
	protected int cullingLayer = 0;
	protected float cullingTerm = 0.0f;
	protected float progressAlphaTerm = 0.0f;
	protected float value = 0.0f;
	/// <summary>
	/// Seconds between sweeps; Start also uses it as the delay before the first sweep.
	/// </summary>
	public float checkCullingTime = 0.2f;
	/// <summary>
	/// Acts as the seconds a full fade takes: with 0.2 and a 0.02 s frame, alpha moves 0.1 per
	/// frame, so it goes from 1 to 0 in ten frames.
	/// </summary>
	public float alphaPerUpdate = 0.2f;

	private Dictionary<GameObject, CullingObject> m_dictionaryHideObject = new Dictionary<GameObject, CullingObject>();
	private Dictionary<GameObject, CullingObject> m_dictionaryShowObject = new Dictionary<GameObject, CullingObject>();
	protected List<CullingObject> listShowObject = new List<CullingObject>();
	protected List<CullingObject> listRemoveObject = new List<CullingObject>();

	private void Start()
	{
		cullingLayer = LayerMask.NameToLayer("CullingObject");
		m_avatar = gameObject.GetComponent<Avatar>();
		cullingTerm = checkCullingTime;
	}
	
	private void Update()
	{
		// Does nothing until the avatar's figure and rigidbody and the level's camera controller
		// all exist.
		if (m_avatar == null || 
			m_avatar.figure == null || 
			m_avatar.figure.rigidbody == null || 
			SceneState_Level.instance == null || 
			SceneState_Level.instance.mainCameraController == null)
		{
			return;
		}

		if (avatarRigidbodyTransform == null) 
		{
			avatarRigidbodyTransform = m_avatar.figure.rigidbody.transform;
		}

		if (savedMainCameraController == null)
		{
			savedMainCameraController = SceneState_Level.instance.mainCameraController;
			savedMainCameraControllerTransform = savedMainCameraController.transform;
		}
		else if (savedMainCameraController != SceneState_Level.instance.mainCameraController)
		{
			// Recaches the transform when the level swaps in another camera controller.
			savedMainCameraController = SceneState_Level.instance.mainCameraController;
			savedMainCameraControllerTransform = savedMainCameraController.transform;
		}

		CullingObjectProcess();
		if (m_dictionaryHideObject.Count > 0 || m_dictionaryShowObject.Count > 0)
		{
			value = 1.0f/alphaPerUpdate * Time.deltaTime;
			if (m_dictionaryHideObject.Count > 0)
			{
				foreach (KeyValuePair<GameObject, CullingObject> pair in m_dictionaryHideObject)
				{
					Color color = pair.Value.obj.renderer.material.GetColor("_Color");
					// Fully faded objects stay in the hide set at alpha 0 until a sweep releases
					// them.
					if (color.a <= 0.0f) continue;
					color.a = Mathf.Clamp((color.a - value), 0.0f, 1.0f);
					pair.Value.obj.renderer.material.SetColor("_Color", color);
				}
			}

			listRemoveObject.Clear();
			if (m_dictionaryShowObject.Count > 0)
			{
				foreach (KeyValuePair<GameObject, CullingObject> pair in m_dictionaryShowObject)
				{
					Color color = pair.Value.obj.renderer.material.GetColor("_Color");
					if (color.a >= 1.0f)
					{
						listRemoveObject.Add(pair.Value);
					} 
					else 
					{
						color.a = Mathf.Clamp((color.a + value), 0.0f, 1.0f);
						pair.Value.obj.renderer.material.SetColor("_Color", color);
					}
				}
			}

			// Restoring happens after the loop, because removing from m_dictionaryShowObject while
			// enumerating it would throw.
			if (listRemoveObject.Count > 0)
			{
				for (int i = 0; i < listRemoveObject.Count; ++i)
				{
					listRemoveObject[i].obj.renderer.material.shader = Shader.Find(listRemoveObject[i].shaderName);
					m_dictionaryShowObject.Remove(listRemoveObject[i].obj);
				}
			}
		}
	}

	private void CullingObjectProcess()
	{
		// A countdown, so the sweep runs at most once per checkCullingTime; other frames only
		// fade.
		if (cullingTerm > 0.0f)
		{
			cullingTerm -= Time.deltaTime;
			return;
		}
		cullingTerm = checkCullingTime;

		Vector3 cameraPos = savedMainCameraControllerTransform.position;
		// Aims the sweep at a point below the camera by the avatar's height; because the distance
		// is fixed at 1000, hits past the camera along that line count too.
		cameraPos.y -= m_avatar.height;
		Vector3 dir = cameraPos - avatarRigidbodyTransform.position;

		dictionaryCollisionObject.Clear();
		RaycastHit[] hitList = m_avatar.figure.rigidbody.SweepTestAll(dir, 1000.0f);
		for (int i = 0; i < hitList.Length; ++i)
		{
			if (hitList[i].collider.gameObject.layer == cullingLayer)
			{
				dictionaryCollisionObject.Add(hitList[i].collider.gameObject, hitList[i].collider.gameObject);
			}
		}

		var objEnum = dictionaryCollisionObject.GetEnumerator();
		while (objEnum.MoveNext())
		{
			var pair = objEnum.Current;
			if (m_dictionaryHideObject.ContainsKey(pair.Value) == false)
			{
				if (pair.Value.renderer == null) continue;
				CullingObject cullingObject;
				// An object still fading in reuses its entry, so shaderName keeps the original
				// shader rather than the transparent one it wears now.
				if (m_dictionaryShowObject.TryGetValue(pair.Value, out cullingObject) == false)
				{
					cullingObject = new CullingObject();
					cullingObject.obj = pair.Value;
					cullingObject.shaderName = cullingObject.obj.renderer.material.shader.name;
				}
				pair.Value.renderer.material.shader = Shader.Find("Norvaria/Mobile/Diffuse-Transparent");
				m_dictionaryHideObject.Add(cullingObject.obj, cullingObject);
			}
		}
		
		listShowObject.Clear();
		var hideObjEnum = m_dictionaryHideObject.GetEnumerator();
		while (hideObjEnum.MoveNext())
		{
			var hideObjData = hideObjEnum.Current;
			if (dictionaryCollisionObject.ContainsKey(hideObjData.Value.obj) == false)
			{
				listShowObject.Add(hideObjData.Value);
			}
			else
			{
				// A still-hit object that was fading in leaves the show set, so it fades out again
				// from its current alpha.
				if (m_dictionaryShowObject.ContainsKey(hideObjData.Value.obj) == true)
				{
					m_dictionaryShowObject.Remove(hideObjData.Value.obj);
				}
			}
		}
        // Moved only after the enumeration ends, since the hide set cannot change while it is
        // being enumerated.
        for (int i = 0; i < listShowObject.Count; ++i)
        {
            m_dictionaryHideObject.Remove(listShowObject[i].obj);
            if (m_dictionaryShowObject.ContainsKey(listShowObject[i].obj) == false)
            {
                m_dictionaryShowObject.Add(listShowObject[i].obj, listShowObject[i]);
            }
        }
	}
}
