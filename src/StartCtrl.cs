using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     

/// <summary>
/// Beat pulse for the start screen, using its own BPM because GameManager does not exist in that
/// scene.
/// </summary>
public class StartCtrl : MonoBehaviour
{
    float originScale;              // 원래 비율
    public float BPM;               // 비트 조정 상수, 게임 BPM과 동일함
    float fTickTime;                // 비트 컨트롤용 시간 계산자
    bool timeSwitch;                // Update 문 내의 if-else 구문 컨트롤용 bool

    void Start()
    {
        originScale = transform.localScale.x;
        timeSwitch = true;
    }

    void Update()
    {
        fTickTime += Time.deltaTime;
        // Shrinks at 20% of the beat and restores at the beat end, keeping the remainder as in
        // SizeCtrl.
        if (fTickTime >= BPM * 0.2f && timeSwitch)
        {
            transform.localScale = new Vector3(originScale * 0.8f, originScale * 0.8f);
            timeSwitch = false;
        }
        else if (fTickTime >= BPM && !timeSwitch)
        {
            transform.localScale = new Vector3(originScale, originScale);
            timeSwitch = true;
            fTickTime = fTickTime - BPM;
        }
    }
}
