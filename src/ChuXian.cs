using UnityEngine;

/// <summary>
/// Shows obj while the ChuanSong card is in view.
/// </summary>
public class ChuXian : MonoBehaviour {

    public GameObject obj;

    public static bool isMove { get; set; }

    void Update () {
        obj.SetActive(isMove);
    }
}
