/*
 * Builds up foam on a texture while the drop is held over a trigger tagged "Dirt", and moves the
 * progress bar by the same step. When the foam is nearly opaque, the drop object is hidden and the
 * bottle greyed. The shower object's drag and collider are then switched on and its gesture is
 * shown.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    public GameObject DropParent;
    private bool isDropPressed = false;
    public UITexture lotionFoam;
    public UITexture lotionBottle;
    public UITexture shower;
    public GameObject showerParent;
    public GameObject gesture;
    public UIProgressBar progressBar;
    public GameObject showerGesture;
    public EllipsoidParticleEmitter bubbles;
	// Use this for initialization
	void Start ()
	{
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    public void OnDropPressed()
    {
        // ToolController is enabled on every press and is never disabled here.
        DropParent.GetComponent<ToolController>().enabled = true;
        isDropPressed = true;
        gesture.SetActive(false);
        bubbles.emit = true;
        SoundManager.Instance.PlaySoapBeatSound();
    }

    public void OnDropReleased()
    {
        isDropPressed = false;
        gesture.SetActive(true);
        bubbles.emit = false;
        SoundManager.Instance.StopInGameLoop();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Dirt" && isDropPressed)
        {
            // Starting from 0 at 0.0035 per physics step, the foam passes 0.999 after about 286
            // steps, and by then the bar has gained the same amount.
            lotionFoam.alpha += 0.0035f;
            progressBar.value += 0.0035f;

            if (lotionFoam.alpha > 0.999f)
            {
                gesture.GetComponent<UITexture>().enabled = false;
                SoundManager.Instance.StopInGameLoop();
                EmitShineParticles.Instance.EmitTheParticles();
                DropParent.gameObject.SetActive(false);
                lotionBottle.color = Color.grey;
                showerParent.GetComponent<UIDragObject>().enabled = true;
                showerParent.GetComponent<BoxCollider>().enabled = true;
                shower.color = Color.white;
                showerGesture.SetActive(true);
                // Reset so the next tool's progress starts from empty.
                progressBar.value = 0;
                bubbles.gameObject.SetActive(false);
            }
            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Dirt" && isDropPressed)
        {
            // Fires only for a fresh entry made while already pressed. Pressing inside the trigger
            // relies on OnDropPressed to start the sound.
            SoundManager.Instance.PlaySoapBeatSound();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Dirt" && isDropPressed)
        {
            SoundManager.Instance.StopInGameLoop();
        }
    }
}
