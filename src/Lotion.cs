/*
 * Plays the lotion bottle's pour sequence once it touches a trigger tagged "Dirt". The bottle is
 * locked, moved onto lotionOtherObj and tilted, then the drop object is revealed and slid in.
 * Finally the bottle tilts back and its ToolController is restored.
 */
using UnityEngine;

public class Lotion : MonoBehaviour
{

    public GameObject lotionBottleParent;
    public GameObject lotionOtherObj;
    public GameObject lotionDropParent;
    private Vector2 initialPos;
    public GameObject gesture;

    void Start () {
        initialPos = new Vector2(lotionBottleParent.transform.position.x, lotionBottleParent.transform.position.y);
    }

    void Update () {

    }

    public void OnBottlePressed()
    {
        gesture.SetActive(false);
    }

    public void OnBottleReleased()
    {
        gesture.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Dirt")
        {
            gesture.GetComponent<UITexture>().enabled = false;
            lotionBottleParent.GetComponent<UIDragObject>().enabled = false;
            lotionBottleParent.GetComponent<BoxCollider>().enabled = false;
            lotionBottleParent.GetComponent<ToolController>().enabled = false;
            // Turning off its own collider keeps this entry from firing twice.
            GetComponent<BoxCollider>().enabled = false;
            TweenPosition.Begin(lotionBottleParent, 1.0f, lotionOtherObj.transform.position, true);
            // Each step schedules the next by name through Invoke: tilt at 1 s, drop shown at 2 s,
            // drop tween at 2.5 s and tilt back at 3 s. The names must match the methods exactly.
            Invoke("OnTweenRotate", 1.0f);
            
        }
    }

    void OnTweenRotate()
    {
        GetComponent<TweenRotation>().PlayForward();
        Invoke("OnDropEnable", 1.0f);
    }

    void OnDropEnable()
    {
        lotionDropParent.SetActive(true);
        Invoke("OnDropControllerEnable", 0.5f);

    }

    void OnDropControllerEnable()
    {
        lotionDropParent.GetComponent<TweenPosition>().PlayForward();
        Invoke("OnBottleBack", 0.5f);
    }

    void OnBottleBack()
    {
        GetComponent<TweenRotation>().PlayReverse();
        lotionBottleParent.GetComponent<ToolController>().enabled = true;
    }
}
