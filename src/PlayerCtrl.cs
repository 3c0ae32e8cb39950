using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves one tile per arrow key when the beat allows, scores combos and takes arrow hits.
/// </summary>
public class PlayerCtrl : MonoBehaviour
{
    RaycastHit2D hit;
    Ray2D ray;
    AudioSource source;
    public AudioClip moveSfx;
    AimCtrl aimObject;              // 화살의 공격 부분이 on/off일때만 반응하기 위해 화살 스크립트 가져옴

    /// <summary>
    /// Layer 8 marks both walls and arrows for the move raycast.
    /// </summary>
    int layerMask = (1 << 8);       // 화살에 맞닥뜨렸는지 확인해야함. 레이어 8 선택
    bool op;                        // 무적 판정 bool
    SpriteRenderer sprite;          // 무적 시 깜박임용 Renderer

    // Start is called before the first frame update
    void Start()
    {
        op = false;                 // op 초기화, 무적은 원래 없습니다.
        sprite = GetComponent<SpriteRenderer>();               // 플레이어 스프라이트
        source = GetComponent<AudioSource>();                  // 이동 시 나는 소리
    }

    /// <summary>
    /// Stay is used so a player already standing on an arrow is hit when its damage window opens.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Aiming")                                        // 태그가 Aiming인 오브젝트(화살)와 닿으면
        {
            aimObject = other.gameObject.GetComponent<AimCtrl>();                    // 그 오브젝트의 AimCtrl 스크립트를 aimObject로 참조

            if (aimObject.damageTurn && aimObject.seperateActiveCheck && !op)        // 참조한 aimObject의 damageTurn bool과 seperateActiveCheck bool이 모두 true면서
            {                                                                        // op bool이 false(무적이 아니면)일 때
                // Clearing damageTurn stops the same shot hitting again while the window is still
                // open.
                aimObject.damageTurn = false;                                        // aimObject의 damageTurn을 false로 변환(무적판정에 진입함)
                GameManager.instance.life--;
                // Life drops first, then OPBuff blocks further hits for about one second.
                StartCoroutine("OPBuff");
                ComboReset();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ray = new Ray2D(transform.position, Vector2.left);

            // Player 방향키(4방향) 입력 마다 Ray(면)을 쏴 플레이어의 앞에 Abstaction(obstacle) 압축 시스템(tileset)이 있나 확인
            // ray 선언, GameManager의 Turn이 돌아가고 있고 레이어 8이 면에 걸리지 않으면 바뀐 좌표에 플레이어 이동
            // Turn이 다 돌아가기 전엔 조작 불능(의도한 바가 아님), 레이어 8에 걸리면 콤보 초기화
            if (GameManager.instance.playerTurn && !Physics2D.Raycast(ray.origin, ray.direction, 1, layerMask))
            {
                // One move per beat: playerTurn stays false until SizeCtrl reopens it at the beat
                // end.
                GameManager.instance.playerTurn = false;
                Vector3 position = transform.position;
                position.x--;
                transform.position = position;
                source.PlayOneShot(moveSfx);
                Scoring();
            }
            else
            {
                ComboReset();
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ray = new Ray2D(transform.position, Vector2.right);

            if (GameManager.instance.playerTurn && !Physics2D.Raycast(ray.origin, ray.direction, 1, layerMask))
            {
                GameManager.instance.playerTurn = false;
                Vector3 position = transform.position;
                position.x++;
                transform.position = position;
                source.PlayOneShot(moveSfx);
                Scoring();
            }
            else
            {
                ComboReset();
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ray = new Ray2D(transform.position, Vector2.up);

            if (GameManager.instance.playerTurn && !Physics2D.Raycast(ray.origin, ray.direction, 1, layerMask))
            {
                GameManager.instance.playerTurn = false;
                Vector3 position = transform.position;
                position.y++;
                transform.position = position;
                source.PlayOneShot(moveSfx);
                Scoring();
            }
            else
            {
                ComboReset();
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            ray = new Ray2D(transform.position, Vector2.down);

            if (GameManager.instance.playerTurn && !Physics2D.Raycast(ray.origin, ray.direction, 1, layerMask))
            {
                GameManager.instance.playerTurn = false;
                Vector3 position = transform.position;
                position.y--;
                transform.position = position;
                source.PlayOneShot(moveSfx);
                Scoring();
            }
            else
            {
                ComboReset();
            }
        }
    }  // 방향키 입력 코드

    /// <summary>
    /// Each clean move adds the new combo value, so moves in a streak give 1, 2, 3 for a total of
    /// 6.
    /// </summary>
    void Scoring()
    {
        GameManager.instance.combo++;
        GameManager.instance.score = GameManager.instance.score + GameManager.instance.combo;
    }  // 콤보 추가, 점수 계산 식

    void ComboReset()
    {
        GameManager.instance.combo = 0;
    }  // 콤보 초기화

    /// <summary>
    /// Five off/on cycles of 0.2 seconds give about 1 second of invulnerability.
    /// </summary>
    IEnumerator OPBuff()       // 무적 코루틴
    {
        op = true;
        for (int i = 0; i < 5; i++)
        {
            sprite.enabled = false;
            yield return new WaitForSeconds(0.1f);
            sprite.enabled = true;
            yield return new WaitForSeconds(0.1f);
        }         // 50% 비율로 반복문을 통해 무적 시 "깜박"이게 함
        op = false;
    }
}
