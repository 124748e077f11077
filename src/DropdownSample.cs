/*
 * Button handler that writes both dropdowns' selected indices to the text, or shows an error while
 * the placeholder dropdown's value is still -1.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text = default;

    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder = default;

    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder = default;

    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1 ?
            "Selected values:\n" + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value :
            "Error: Please make a selection";
    }
}
