using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;     

/// <summary>
/// Blinks the start prompt on and off once per second.
/// </summary>
public class FadeoutCtrl : MonoBehaviour
{
    public Text sized;                  // 바뀔 텍스트 오브젝트
    bool trigger = true;                // 텍스트 깜박임용 bool

    // Start is called before the first frame update
    void Start()
    {
        sized = GetComponent<Text>();
        // Control runs immediately and then every 1 second, so the text shows for 1 s and hides
        // for 1 s.
        InvokeRepeating("Control", 0, 1);
    }

    void Control()
    {
        if (trigger)
        {
            sized.text = "Press any key to Start";
            trigger = false;
        }
        else
        {
            sized.text = string.Empty;
            trigger = true;
        }
    }
}

/// <summary>
/// Starts the game on any key except Escape, which quits.
/// </summary>
public class SceneChange : MonoBehaviour
{
    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is checked first so it never also counts as the any-key start.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        else if (Input.anyKey && !Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("Main");
        }        
    }
}
