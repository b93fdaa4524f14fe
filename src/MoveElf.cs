/*
 * Dashes the object toward each left-click point and plays a fading dash sound. A click sets a
 * direction and a 0.1-second timer, and Update moves the object while it runs, then hands the
 * direction to any ShootRays component on the same object. The sound plays on a temporary object
 * that a coroutine fades and destroys.
 */
using UnityEngine;
using System.Collections;

public class MoveElf : MonoBehaviour
{
    public float speed = 5f;
    public AudioClip dashSound;

    private Camera cam;
    private Vector2 moveDirection;
    private float moveTimer;
    private bool wasMoving;
    private AudioSource audioSource;

    void Start()
    {
        cam = Camera.main;
        audioSource = GetComponent<AudioSource>();

        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
            Vector2 target = new Vector2(mousePos.x, mousePos.y);
            // Only x and y count, and normalizing makes the dash length speed times about 0.1
            // seconds, roughly 0.5 units at the default speed.
            moveDirection = (target - (Vector2)transform.position).normalized;
            // A click during a dash restarts the timer with the new direction.
            moveTimer = 0.1f;
            wasMoving = true;
            StartCoroutine(PlayWithFadeOut(0.75f));
        }

        if (moveTimer > 0f)
        {
            transform.position += (Vector3)(moveDirection * speed * Time.deltaTime);
            moveTimer -= Time.deltaTime;
        }
        else if (wasMoving)
        {
            // Cleared first so the finish callback runs once per dash.
            wasMoving = false;
            ShootRays shooter = GetComponent<ShootRays>();
            if (shooter != null)
            {
                shooter.OnMoveFinished(moveDirection);
            }
        }
    }

    IEnumerator PlayWithFadeOut(float playDuration, float fadeOutDuration = 0.1f)
    {
        GameObject tempObj = new GameObject("DashSound");
        AudioSource source = tempObj.AddComponent<AudioSource>();
        source.clip = dashSound;
        source.volume = 0.7f;
        source.spatialBlend = 0f; // 2D sound
        source.Play();

        // รอให้เล่นตามเวลา
        yield return new WaitForSeconds(playDuration);

        float startVolume = source.volume;
        float timer = 0f;

        while (timer < fadeOutDuration)
        {
            timer += Time.deltaTime;
            // Example: a timer of 0.05 out of 0.1 gives half of 0.7, so a volume of 0.35.
            source.volume = Mathf.Lerp(startVolume, 0f, timer / fadeOutDuration);
            yield return null;
        }

        source.Stop();
        Destroy(tempObj);
    }

}
