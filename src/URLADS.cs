/*
 * Opens the Inspector-set url through Application.OpenURL when OpenURL is called.
 */
using UnityEngine;

public class URLADS : MonoBehaviour
{
    public string url;
    public void OpenURL()
    {
        Application.OpenURL(url);
    }
}
