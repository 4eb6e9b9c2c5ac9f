using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// What a reward video gives. The scene wires each event to the game's own calls.
/// </summary>
public class ReklamaReward : MonoBehaviour {

    // Video bylo dokoukano do konce
    public UnityEvent odmena = new UnityEvent();
    // Zadna sit nema video
    public UnityEvent odmenaNeniDostupna = new UnityEvent();

    public void Odmena () {
        odmena.Invoke();
    }

    public void OdmenaNeniDostupna () {
        odmenaNeniDostupna.Invoke();
    }
}
