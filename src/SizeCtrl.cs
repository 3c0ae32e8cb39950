using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     //씬 전환

/// <summary>
/// Pulses the player each beat and sets the input window: closed from 25% of the beat to its end.
/// </summary>
public class SizeCtrl : MonoBehaviour
{
    float originScale;              // 원래 비율
    float fTickTime;                // 비트 컨트롤용 시간 계산자
    bool timeSwitch;                // Update 문 내의 if-else 구문 컨트롤용 bool

    void Start()
    {
        originScale = transform.localScale.x;           // 캐릭터 원래 비율
        timeSwitch = true;
    }

    void Update()
    {
        fTickTime += Time.deltaTime;
        if (fTickTime >= GameManager.instance.BPM * 0.25f && timeSwitch)
        {
            // From here until the beat ends, arrow keys only reset the combo.
            GameManager.instance.playerTurn = false;
            transform.localScale = new Vector3(originScale * 0.8f, originScale * 0.8f);        // 박자의 1/4 지점에서 크기가 작아짐
            timeSwitch = false;
        }
        else if (fTickTime >= GameManager.instance.BPM && !timeSwitch)
        {
            // Input reopens exactly on the beat, so the next legal move falls in its first
            // quarter.
            GameManager.instance.playerTurn = true;
            transform.localScale = new Vector3(originScale, originScale);                      // 박자 끝에서 크기가 원래대로 변환
            timeSwitch = true;
            fTickTime = fTickTime - GameManager.instance.BPM;
        }
    }
}
