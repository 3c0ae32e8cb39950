using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     

/// <summary>
/// Hides one life-bar cover per lost life and ends the game at zero.
/// </summary>
public class CanvasCtrl : MonoBehaviour
{
    public Image[] sprite;               // 체력 바 중 "가림" 텍스트

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch only disables one image, so losing two lives in one frame would leave an
        // earlier cover showing.
        if (GameManager.instance.life == 4)
        {
            sprite[4].enabled = false;
        }
        else if (GameManager.instance.life == 3)
        {
            sprite[3].enabled = false;
        }
        else if (GameManager.instance.life == 2)
        {
            sprite[2].enabled = false;
        }
        else if (GameManager.instance.life == 1)
        {
            sprite[1].enabled = false;
        }
        else if (GameManager.instance.life == 0)
        {
            // Score is saved before loading so the End scene can read it.
            PlayerPrefs.SetInt("score", GameManager.instance.score);    //게임 오버 시 결과 화면으로 전환, 점수 저장도 함께
            SceneManager.LoadScene("End");
        }
    }
}
