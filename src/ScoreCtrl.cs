using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     //씬 전환

/// <summary>
/// Inserts the last score into the saved top-three table and shows it.
/// </summary>
public class ScoreCtrl : MonoBehaviour
{
    public Text scoreBoard;
    private int score;                    // 최종 플레이어 점수
    private int score1;                   // 1위 점수
    private int score2;                   // 2위 점수
    private int score3;                   // 3위 점수

    // Start is called before the first frame update
    void Start()
    {
        // Keys never written read as 0, so the first game fills the table against zeros.
        score = PlayerPrefs.GetInt("score");
        score1 = PlayerPrefs.GetInt("score1");
        score2 = PlayerPrefs.GetInt("score2");
        score3 = PlayerPrefs.GetInt("score3");

        // Equal scores push the existing entry down; ties rank the newest first.
        if (score >= score1)
        {
            // score3 must be written before score2 is overwritten, or the old second place is
            // lost.
            PlayerPrefs.SetInt("score3", score2);
            PlayerPrefs.SetInt("score2", score1);
            PlayerPrefs.SetInt("score1", score);
        }
        else if (score >= score2)
        {
            PlayerPrefs.SetInt("score3", score2);
            PlayerPrefs.SetInt("score2", score);
        }
        else if (score >= score3)
        {
            PlayerPrefs.SetInt("score3", score);
        }       // 점수 순차 갱신

        // The public field is replaced by this object's own Text, so the inspector value is never
        // used.
        scoreBoard = GetComponent<Text>();
        scoreBoard.text = "1st : " + PlayerPrefs.GetInt("score1").ToString() + "\n" + "2nd : " + PlayerPrefs.GetInt("score2").ToString() + "\n" + "3rd : " + PlayerPrefs.GetInt("score3").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // 테스트용 임의점수. Delete 키 누르면 기본 점수 1000 2000 3000 입력.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.SetInt("score3", 1000);
            PlayerPrefs.SetInt("score2", 2000);
            PlayerPrefs.SetInt("score1", 3000);
        }
        // Space returns to the Start scene.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Start");
        }
    }
}
