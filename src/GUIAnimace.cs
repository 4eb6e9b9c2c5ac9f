/*
 * Moves or scales a UI element back and forth with a sine wave on every frame while animuj is
 * true. The sine of time times rychlostAnimace plus offsetAnimace, scaled by rozsahAnimace, is
 * added to the current local position or scale. The change therefore builds up from frame to frame
 * rather than being measured from a fixed base.
 */
using UnityEngine;

public class GUIAnimace : MonoBehaviour {

    public enum TypAnimace {Horizontalni, Vertikalni, Scale};
    public TypAnimace typAnimace;
    public float offsetAnimace = 0;
    private RectTransform rt;
    private float animace;
    public bool animuj = true;
    public float rychlostAnimace = 6f;
    public float rozsahAnimace = 1f;

    // Use this for initialization
    void Start()
    {
        rt = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (animuj)
        {
            // Ranges from -rozsahAnimace to +rozsahAnimace. With rychlostAnimace 6 and offset 0,
            // at Time.time 0.26 the argument is about 1.57 and the value is about 1.
            animace = Mathf.Sin(Time.time*rychlostAnimace + offsetAnimace) * rozsahAnimace;

            //Horizontalni
            if (typAnimace == TypAnimace.Horizontalni)
            {
                rt.localPosition = new Vector3(rt.localPosition.x + animace, rt.localPosition.y, rt.localPosition.z);
            }

            //Vertikalni
            else if (typAnimace == TypAnimace.Vertikalni)
            {
                rt.localPosition = new Vector3(rt.localPosition.x, rt.localPosition.y + animace, rt.localPosition.z);
            }

            //Scale
            else if (typAnimace == TypAnimace.Scale)
            {
                // Only x and y scale change; z is left as it is.
                rt.localScale = new Vector3(rt.localScale.x + animace, rt.localScale.y + animace, rt.localScale.z);
            }
        }
    }

}
