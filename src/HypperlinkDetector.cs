/*
 * Opens TextMeshPro link targets on left click: Awake caches the text component, and the click
 * handler hit-tests the mouse against the link regions and hands the clicked link's ID to the
 * system URL opener.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class HypperlinkDetector : MonoBehaviour, IPointerClickHandler
{
    private TextMeshProUGUI textMeshPro;

    void Awake()
    {
        // Get the TextMeshProUGUI component attached to the object
        textMeshPro = GetComponent<TextMeshProUGUI>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // Check if the click is over a link
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(textMeshPro, Input.mousePosition, Camera.main);
            // -1 means the point hits no link.
            if (linkIndex != -1)
            {
                TMP_LinkInfo linkInfo = textMeshPro.textInfo.linkInfo[linkIndex];
                Application.OpenURL(linkInfo.GetLinkID());
            }
        }
    }
}
