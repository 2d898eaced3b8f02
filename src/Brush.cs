/*
 * Fades a texture tagged "Grass" while the brush is held over it, and moves a progress bar by the
 * same step. The UI press and release handlers gate the work, and once the texture is almost gone
 * the brush is locked, sent back to its start and the next button appears.
 */
using UnityEngine;

public class Brush : MonoBehaviour {

    private bool isBrushPressed = false;      
    private Vector2 initialPos;
    //////////////////////////////////////REFERECE COTROLLS////////////
    public UITexture grass;
    public GameObject brushParent;
    public GameObject nextButton;
    public GameObject gesture;
    public UIProgressBar progressBar;
    public EllipsoidParticleEmitter hairDrops;

    void Start () {
        // Stored as world x and y. The tween at the end widens it back to a Vector3 with a z of 0.
        initialPos = new Vector2(brushParent.transform.position.x, brushParent.transform.position.y);
    }

    void Update () {
        
    }

    public void OnShower1Pressed()
    {
        gesture.SetActive(false);
            isBrushPressed = true;
    }

    public void OnShower1Released()
    {
        gesture.SetActive(true);
        isBrushPressed = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Grass" && isBrushPressed)
        {
            // Runs once per physics step while overlapping. Starting from an alpha of 1, it takes
            // about 286 steps (1 / 0.0035) to fall under the 0.00111 threshold.
            grass.alpha -= 0.0035f;

            progressBar.value += 0.0035f;

            if (grass.alpha < 0.00111f)
            {
                // Disabling drag and both colliders stops further trigger callbacks, so this
                // completion block does not run again.
                brushParent.GetComponent<UIDragObject>().enabled = false;
                brushParent.GetComponent<BoxCollider>().enabled = false;
                gesture.GetComponent<UITexture>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                SoundManager.Instance.StopInGameLoop();
                EmitShineParticles.Instance.EmitTheParticles();

                TweenPosition.Begin(brushParent.gameObject, 0.5f, initialPos, true);

                GetComponent<UITexture>().color = Color.gray;
                nextButton.SetActive(true);
                hairDrops.gameObject.SetActive(false);
                EmitShineParticles.Instance.EmitTheParticles();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
       if ((other.gameObject.tag == "Grass") && isBrushPressed)
        {
            hairDrops.emit = true;
            SoundManager.Instance.PlayBrushSound();
        }

    }

    void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Grass") && isBrushPressed)
        {
            hairDrops.emit = false;
            SoundManager.Instance.StopInGameLoop();
        }
    }
}
