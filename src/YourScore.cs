using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the final score saved under "score".
/// </summary>
public class YourScore : MonoBehaviour
{
    public Text score;                // 최종 플레이어 점수

    // Start is called before the first frame update
    void Start()
    {
        score.text = "Score : " + PlayerPrefs.GetInt("score");
    }
}
