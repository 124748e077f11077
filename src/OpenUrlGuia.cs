/*
 * Opens the Inspector-set url when a UI event calls OpenURL, or logs a warning if it is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenUrlGuia : MonoBehaviour
{
    public string url;
    public void OpenURL()
    {
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
        else
        {
            Debug.LogWarning("No URL assigned to this button.");
        }
    }
}
