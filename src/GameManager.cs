using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     

/// <summary>
/// Single instance holding beat count, lives, combo and score for all other scripts.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance = null;              // 외부 스크립트에서 GameManager 변수 참조화

    [HideInInspector] 
    public bool playerTurn = true;                          // 조작 가능 여부 확인용 bool

    public TileManager boardScript;                         // TileManager 스크립트 참조
    public int columns = 8;
    public int rows = 8;

    [HideInInspector] 
    public int loopCount;                                   // 경과된 턴 수

    [HideInInspector] 
    public int life;
    [HideInInspector] 
    public int combo;
    [HideInInspector] 
    public int score;
    /// <summary>
    /// Beat length in seconds despite the name; every script divides time by it.
    /// </summary>
    public float BPM;                                       // 게임 내 박자를 조절하는 상수. 화살 타이밍과 연동됨.
    public Text comboText;
    public Text scoreText;

    private AudioSource audioSound;
    float fTickTime;                                        // 시간 계산자 변수



    void Awake()
    {
        life = 5;                                           // 체력, 콤보 수, 점수 초기화
        loopCount = 0;
        combo = 0;
        score = 0;

        // A second GameManager destroys itself, but the counters above are already reset and
        // InitGame still runs.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        boardScript = GetComponent<TileManager>();
        audioSound = GetComponent<AudioSource>();

        InitGame();
    }

    void InitGame()
    {
        boardScript.SetupScene();                           // TileManager로 맵 구성
        // Music starts one beat late so it lines up with the first loopCount tick.
        audioSound.PlayDelayed(BPM);                        // PlayDelayed로 박자 타이밍 컨트롤
    }

    void Update()
    {
        comboText.text = combo.ToString() + " Combo!";
        scoreText.text = "Score : " + score.ToString();

        fTickTime += Time.deltaTime;

        // Leftover time carries over; a frame longer than two beats still adds only one beat.
        if (fTickTime >= BPM)
        {
            loopCount++;
            fTickTime = fTickTime - BPM;
        }

        // Beat 177 ends the game; the check uses ==, so the count must not skip past it.
        if (loopCount == 177)                               // 177박자부로 게임 종료 후 결과 화면+점수 저장
        {
            PlayerPrefs.SetInt("score", score);
            SceneManager.LoadScene("End");
        }
    }
}
