using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No behaviour of its own; both Unity messages are empty.
/// </summary>
public class PlayaArea_F : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
