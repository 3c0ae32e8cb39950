/*
 * Cycles an arrow's sprites on a beat lasting GameManager.instance.BPM seconds. Early in each
 * beat, when loopCount is a nonzero multiple of aimBeat, it plays the shot and holds damageTurn
 * true for 0.05 seconds; at the beat's end it shows the next sprite. PlayerCtrl deals damage only
 * while damageTurn and seperateActiveCheck are both true.
 */
using UnityEngine;

public class AimCtrl : MonoBehaviour
{
    public Sprite[] Sprite;
    public int aimBeat;

    [HideInInspector] 
    public bool damageTurn;           // 데미지 가능할 때는 true

    public bool seperateActiveCheck;  // 공격(=active) 유지 중일때는 true
    public AudioClip shotSfx;         // 360도에서 화살 발사 사운드

    private AudioSource sound;
    private float fTickTime;          // 스프라이트 변경용 시간 계산자
    private int index;                // 배열 내 인덱스
    private SpriteRenderer spriteRenderer;  // 변경 스프라이트
    private bool timeSwitch;                // LateUpdate 내의 if-else 구문 스위치용

    // Start is called before the first frame update
    void Start()
    {
        timeSwitch = true;
        damageTurn = false;
        seperateActiveCheck = false;
        index = 0;
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        sound = GetComponent<AudioSource>();
    }

    void NextSprite()
    {
        if (spriteRenderer.enabled)
        {
            seperateActiveCheck = true;
        }

        if (index < Sprite.Length)
        {
            spriteRenderer.sprite = Sprite[index];
            index++;
        }
        else
        {
            // After the last sprite, wraps to Sprite[0] and sets index 1.
            seperateActiveCheck = false;
            spriteRenderer.sprite = Sprite[0];
            index = 1;
        }   
    }

    void LateUpdate()
    {
        fTickTime += Time.deltaTime;

        // With BPM 0.5 this fires at 0.105 s; timeSwitch limits it to once per beat.
        if (fTickTime >= GameManager.instance.BPM * 0.21f && timeSwitch)
        {
            if (GameManager.instance.loopCount % aimBeat == 0 && GameManager.instance.loopCount != 0)
            {
                sound.PlayOneShot(shotSfx, 0.1f);
                damageTurn = true;
                Invoke("Damage", 0.05f);
            }
            timeSwitch = false;
        }

        else if (fTickTime >= GameManager.instance.BPM && !timeSwitch)
        {
            timeSwitch = true;
            NextSprite();
            // Subtracting keeps leftover time, so beats don't drift.
            fTickTime = fTickTime - GameManager.instance.BPM;
        }
    }

    void Damage()
    {
        damageTurn = false;
    }
}
