using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Orbit camera for the hero preview: one finger rotates, two fingers pinch to zoom and rotate
/// around the touch center.
/// </summary>
class HeroPreviewCameraControl : MonoBehaviour
{
    //카메라 입력 상태
    enum InputState
    {
        None,
        Slide,
        Zoom
    }
    InputState inputState;

    [SerializeField]
    GameObject viewCenter;
    UICamera uiCamera;
    void Awake()
    {
        RootScript.Register(this);
    }

    //기본 설정값
    [SerializeField]
    float defaultDistance = 10;
    [SerializeField]
    Vector3 defaultAngleEuler = new Vector3(10f, 180, 0f);
    Quaternion defaultViewCenterEuler = Quaternion.identity;

    //슬라이드/줌 설정값
    float distanceRatio = 1;
    [SerializeField]
    float minHeight = 1.5f;
    [SerializeField]
    float maxHeight = 3.0f;
    [SerializeField]
    float ratioOffsetY = 0.7f;
    [SerializeField]
    float rotationFactor = 1f;
    [SerializeField]
    float rotationUpDownAngle = 15;
    [SerializeField]
    float minDistanceRatio = 0.5f;
    [SerializeField]
    float maxDistanceRatio = 1.2f;

    //옷 벗었을 경우 가중되는 값들
    [SerializeField]
    Vector3 angleEuler;
    float preferDistance = 1;
    Vector3 offsetHeight;

    void Start()
    {
        defaultViewCenterEuler = viewCenter.transform.rotation;

        //초기 가중값은 디폴트값으로 
        preferDistance = defaultDistance;
        angleEuler = defaultAngleEuler;

        //초기 값 설정
        ResetToDefault(true);
    }

    void OnDestroy()
    {
        viewCenter = null;
        uiCamera = null;

        RootScript.UnRegster<HeroPreviewCameraControl>();
    }

    Vector3 getViewOffset()
    {
        float height = maxHeight;

        CapsuleCollider shadow = viewCenter.transform.GetComponentInChildren<CapsuleCollider>();
        if (shadow != null)
        {
            // A capsule collider on the model gives its height, clamped to 1.5–3 units; without
            // one, maxHeight is used.
            height = Mathf.Clamp(shadow.height, minHeight, maxHeight);

            //캐릭터가 높이가 너무 클 경우(변신등) , 거리 조절
            if (shadow.height > maxHeight)
            {
                // Tall models push the camera back in proportion: a height of 4.5 with a max of 3
                // and a default of 10 gives a distance of 15.
                preferDistance = defaultDistance * shadow.height / maxHeight;
            }
            else
            {
                preferDistance = defaultDistance;
            }
        }

        //y 오프셋
        float fOffset = height * ratioOffsetY;

        return new Vector3(0, fOffset, 0f);
    }

    void updateCamera(float newDistance)
    {
        //y 오프셋
        Vector3 viewOffset = viewCenter.transform.position + getViewOffset() + offsetHeight;

        //강제로 바꾸어줄 경우를 위해서
        distanceRatio = newDistance;

        //현재 비율에 기본 설정 거리를 곱하여 적용
        float adjustedDistance = preferDistance * newDistance;

        //설정된 각도로 카메라 회전, viewOffset위치에서 adjustedDistance만치 떨어진 곳에 카메라 위치
        Vector3 caculatedPos = Quaternion.Euler(angleEuler) * Vector3.forward * adjustedDistance;

        Vector3 newPos = caculatedPos + viewOffset;

        //카메라 위치 적용
        transform.position = newPos;
        //ViewOffset을 바라보도록 회전값 수정
        transform.rotation = Quaternion.LookRotation(viewOffset - newPos);
    }

    void Update()
    {
        //입력 상태가 있는 경우 넘어감, coroutine을 이용하도록 처리
        if (inputState != InputState.None)
        {
            return;
        }

        //ui 카메라의 경우 null일 경우 처리
        if (uiCamera == null && UICamera.mainCamera != null)
        {
            uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
        }

        //카메라가 없으면 넘어감
        if (uiCamera == null)
        {
            return;
        }

        //터치가 하나 이상이 아니면 넘어감
        if (GameInput.GetTouchCount() <= 0)
        {
            return;
        }

        //장착 / 장착해제 창 보일때는 return
        if (PanelRoot.Contains<UIPanel_EquipItemInventory>() ||
            PanelRoot.Contains<UIPanel_RuneInventory>())
        {
            return;
        }


        //ui가 raycast를 통과하지 못한경우 넘어감
        RaycastHit hit = new RaycastHit();
        // Touches that land on UI other than the preview control object are ignored, so buttons do
        // not rotate the hero.
        if (UICamera.Raycast(GameInput.mousePosition, out hit)
            && UICamera.hoveredObject != null
            && UICamera.hoveredObject.name != "preview_camera_control")
        {
            return;
        }


        //터치가 두개 이상인 경우
        if (GameInput.GetTouchCount() >= 2)
        {
            //슬라이드 중일때는 바로 종료함
            StopAllCoroutines();

            StartCoroutine(Coroutine_InputZoom());
        }
        else
        {
            //줌하고 있었을 경우 종료함
            StopAllCoroutines();

            StartCoroutine(Coroutine_InputSlide());
        }
    }

    IEnumerator Coroutine_InputSlide()
    {
        inputState = InputState.Slide;
        //이전 값 저장
        Vector2 last = GameInput.GetCursorPosition();

        float beginTime = Time.realtimeSinceStartup;
        while (GameInput.GetTouchCount() > 0)
        {
            if (GameInput.GetTouchCount() > 1)
            {
                // A second finger during a slide hands control to zoom; the zoom coroutine sets
                // inputState itself.
                StartCoroutine(Coroutine_InputZoom());
                yield break;
            }

            //현재 마우스위치
            Vector2 now = GameInput.GetCursorPosition();

            //델타값
            float dx = now.x - last.x;
            float dy = now.y - last.y;

            //이전 값 업데이트
            last = now;

            //Y축 기준 회전
            viewCenter.transform.Rotate(Vector3.up, dx * rotationFactor * -1);


            //상하 회전 angle 적용
            Vector3 newEuler = angleEuler + new Vector3(dy * rotationFactor, 0f, 0f);
            //상하 회전 clamp 처리
            newEuler.x = Mathf.Clamp(newEuler.x, defaultAngleEuler.x - rotationUpDownAngle, defaultAngleEuler.x + rotationUpDownAngle);
            //저장
            angleEuler = newEuler;

            //angle에 따라 높이 조정            
            offsetHeight.y = newEuler.x * -0.005f;


            //카메라 값 업데이트, 현재 비율값에 따라서 설정
            updateCamera(distanceRatio);

            //프레임 넘김
            yield return new WaitForEndOfFrame();
        }

        //짧게 누른 터치인 경우 SpecialIdle 동작
        float endTime = Time.realtimeSinceStartup;
        // A touch released within 0.2 seconds counts as a tap and plays the hero's special idle.
        if ((endTime - beginTime) < 0.2f)
        {
            Avatar avatar = viewCenter.GetComponentInChildren<Avatar>();
            if (avatar != null)
            {
                avatar.SpecialIdle();
            }
        }

        inputState = InputState.None;
    }

    void OnClick_ShowWindowMain()
    {
        if (UICamera.currentTouch == null)
        {
            return;
        }

        Avatar a = FigureRaycastFacade.RaycastParent<Avatar>(Camera.main, UICamera.currentTouch.pos);
        if (null != a)
        {
            a.SpecialIdle();
        }
    }

    IEnumerator Coroutine_LingerSlide()
    {
        yield break;
    }

    IEnumerator Coroutine_InputZoom()
    {
        inputState = InputState.Zoom;

        //이전 두 손가락간의 길이
        float lastLength = GameInput.CalculateTouchesDistance();

        //이전 두 손가락간의 중앙 위치
        Vector2 last = GameInput.GetTouchCenter();

        while (GameInput.GetTouchCount() > 1)
        {
            //현재 터치 길이
            float length = GameInput.CalculateTouchesDistance();

            //이전 길이와 나누어 비율 계산
            //멀어지는 경우 값이 1보다 작고, 가깝게 되는경우 값이 1보다 크므로 아래와 같이 식을 정리함
            float ratio = lastLength / length;

            //저장
            lastLength = length;

            //현재 두 손가락의 중앙점
            Vector2 now = GameInput.GetTouchCenter();

            //델타 값
            float dx = now.x - last.x;
            float dy = now.y - last.y;

            //저장
            last = now;

            //Y축 기준 회전
            viewCenter.transform.Rotate(Vector3.up, dx * rotationFactor * -1);

            //상하 회전 angle 적용
            Vector3 newEuler = angleEuler + new Vector3(dy * rotationFactor, 0f, 0f);
            //상하 회전 clamp 처리
            newEuler.x = Mathf.Clamp(newEuler.x, defaultAngleEuler.x - rotationUpDownAngle, defaultAngleEuler.x + rotationUpDownAngle);
            //저장
            angleEuler = newEuler;

            //기본보다 작아지는 경우 제한 비율까지만 동작함
            //제한 비율을 넘어가는 경우 값이 터지면서 화면이 다 가려지는 경우 발생함
            distanceRatio = Mathf.Clamp(distanceRatio * ratio, minDistanceRatio, maxDistanceRatio);

            //비율 계산
            updateCamera(distanceRatio);


            //프레임 넘김
            yield return new WaitForEndOfFrame();
        }

        inputState = InputState.None;
    }

    IEnumerator Coroutine_RecoverZoom()
    {
        yield break;
    }

    public void ResetToDefault(bool instant = false)
    {
        // With instant set, the camera snaps now and again after the next physics step; otherwise
        // only after that step.
        if (instant)
        {
            viewCenter.transform.rotation = defaultViewCenterEuler;
            angleEuler = defaultAngleEuler;
            updateCamera(1f);
        }

        StartCoroutine(Coroutine_ResetToDefault());
    }

    IEnumerator Coroutine_ResetToDefault()
    {
        //update를 기다리도록
        yield return new WaitForFixedUpdate();

        viewCenter.transform.rotation = defaultViewCenterEuler;
        angleEuler = defaultAngleEuler;
        updateCamera(1f);
    }

}
