/*
 * Shows particle effects for UI touch input. Each click spawns a one-off touch effect through
 * FxManager, while one drag effect is created up front, moved with the pointer, and emits only
 * while a drag is in progress. OnCreate must run before any drag event, since it creates the drag
 * particle that the other methods use.
 */
using System.Collections;

using UnityEngine;


class TouchNDragEffect : UIGenericEventHandler.IEvent
{
    public const string TOUCH_EFFECT_PATH = "Prefabs/Fx/Screen/Touch_UIFx01";
    public const string DRAG_EFFECT_PATH = "Prefabs/Fx/Screen/Touch_UIFx02";

    ParticleSystem m_touchParticle;
    ParticleSystem m_dragParticle;
    
    public void OnCreate()
    {
        ResourceManager.instance.RegisterStaticPrefab(TOUCH_EFFECT_PATH);
        
        GameObject obj = ResourceManager.instance.CreateObject<GameObject>(DRAG_EFFECT_PATH);
        m_dragParticle = obj.GetComponentInChildren<ParticleSystem>();
        // The drag effect exists for the handler's whole lifetime but starts with emission off.
        m_dragParticle.enableEmission = false;
    }

    public void OnUpdate()
    {
        
    }

    public void OnDragStart(Vector2 position)
    {
        m_dragParticle.transform.position = getTransformPosition(position);
        // Emission is turned on only on the frame after the move, through a root coroutine.
        RootScript.StartRootCoroutine(startOnEmitter());
    }

    public void OnDrag(Vector2 position)
    {
        m_dragParticle.transform.position = getTransformPosition(position);
    }

    public void OnDragEnd(Vector2 position)
    {
        m_dragParticle.transform.position = getTransformPosition(position);
        m_dragParticle.enableEmission = false;
    }

    public void OnClick(Vector2 position)
    {
        GameObject obj = FxManager.instance.CreateFxByAssetName(TOUCH_EFFECT_PATH, null, getTransformPosition(position));
        ParticleSystem ps = obj.GetComponentInChildren<ParticleSystem>();
    }

    public void OnPress(bool isPress)
    {
    }

    public void OnDestroy()
    {
        GameObject.Destroy(m_dragParticle);
        ResourceManager.instance.UnregisterStaticPrefab(TOUCH_EFFECT_PATH);
    }

    IEnumerator startOnEmitter()
    {
        yield return null;
        m_dragParticle.enableEmission = true;
    }

    Vector3 getTransformPosition(Vector2 screenPos)
    {
        Vector3 vec = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
        // The converted depth is replaced with the camera's own z plus its near clip distance.
        vec.z = UICamera.currentCamera.transform.position.z + UICamera.currentCamera.nearClipPlane;

        return vec;
    }
}
