/*
 * Rinses with the shower: while it is held over a trigger tagged "Dirt", each physics step lowers
 * both the foam and dirt textures and advances the progress bar. Pressing swaps the table sprite
 * for the on-screen one and starts the drops emitter, and releasing swaps them back. Once the foam
 * is nearly clear, the shower is locked, tweened back to its start and greyed. The brush object's
 * drag, collider and gesture are then switched on.
 */
using UnityEngine;

public class Shower1 : MonoBehaviour
{
    public UITexture dirt;
    public UITexture lotionFoam;
    public GameObject showerParent;
    private Vector2 initialPos;
    public UITexture tableShower;
    public UITexture screenShower;
    public GameObject brushParent;
    public UITexture brush;
    public GameObject gesture;
    public UIProgressBar progressBar;
    public GameObject brushGesture;
    public EllipsoidParticleEmitter showerDrops;

    private bool isShowerPressed = false;
    void Start () {
        initialPos = new Vector2(showerParent.transform.position.x, showerParent.transform.position.y);
    }

    void Update () {
    }

    public void OnShower1Pressed()
    {
        gesture.SetActive(false);
        screenShower.enabled = true;
        tableShower.enabled = false;
        isShowerPressed = true;
        showerDrops.emit = true;       
    }

    public void OnShower1Released()
    {
        gesture.SetActive(true);
        screenShower.enabled = false;
        tableShower.enabled = true;
        isShowerPressed = false;
        showerDrops.emit = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Dirt" && isShowerPressed)
            {
                lotionFoam.alpha -= 0.0035f;
                dirt.alpha -= 0.0035f;

                progressBar.value += 0.0035f;

                // Completion depends on the foam alone: the dirt texture fades at the same rate
                // but is not checked. From opaque foam this takes about 286 steps.
                if (lotionFoam.alpha < 0.00111f)
                {
                    gesture.GetComponent<UITexture>().enabled = false;
                    showerParent.GetComponent<UIDragObject>().enabled = false;
                    showerParent.GetComponent<BoxCollider>().enabled = false;
                    GetComponent<BoxCollider>().enabled = false;
                    screenShower.enabled = false;
                    tableShower.enabled = true;
                    SoundManager.Instance.StopInGameLoop();

                    // Returns to the world x and y captured in Start, with a z of 0 from the
                    // Vector2 conversion.
                    TweenPosition.Begin(showerParent.gameObject, 0.5f, initialPos, true);

                    tableShower.color = Color.gray;
                    brush.color = Color.white;
                    brushParent.GetComponent<UIDragObject>().enabled = true;
                    brushParent.GetComponent<BoxCollider>().enabled = true;
                    brushGesture.SetActive(true);
                    progressBar.value = 0;
                    showerDrops.gameObject.SetActive(false);
                      EmitShineParticles.Instance.EmitTheParticles();
                }

            }
    }

    void OnTriggerEnter(Collider other)
    {
        // Unlike the brush and the drop, the sound here is not gated on the press, so passing over
        // dirt without holding still plays and stops it.
        if (other.gameObject.tag == "Dirt")
        {
            SoundManager.Instance.PlayShowerSound();
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Dirt")
        {
            SoundManager.Instance.StopInGameLoop();
        }
    }
}
