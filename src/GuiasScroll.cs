/*
 * Hides eight guide buttons, then shows each one whose unlock level is at or below the level
 * number stored in PlayerPrefs. The checks are independent and the thresholds rise from 3 to 44,
 * so a level shows every button with a lower threshold as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiasScroll : MonoBehaviour
{


    public Button EjeY;
    public Button Suma;
    public Button Resta;
    public Button Multi;
    public Button Division;
    public Button negativos;
    public Button parentesis;
    public Button signos;

    private int caso;

    private void Start()
    {
        EjeY.gameObject.SetActive(false);
        Suma.gameObject.SetActive(false);
        Resta.gameObject.SetActive(false);
        Multi.gameObject.SetActive(false);
        Division.gameObject.SetActive(false);
        negativos.gameObject.SetActive(false);
        parentesis.gameObject.SetActive(false);
        signos.gameObject.SetActive(false);

        // GetInt returns 0 when the key is absent, which leaves every button hidden.
        caso = PlayerPrefs.GetInt("lvlnumber");
        if (caso >= 3) { EjeY.gameObject.SetActive(true); }
        if (caso >= 6) { Suma.gameObject.SetActive(true); }
        if (caso >= 10) { Resta.gameObject.SetActive(true); }
        if (caso >= 18) { Multi.gameObject.SetActive(true); }
        if (caso >= 32) { Division.gameObject.SetActive(true); }
        if (caso >= 38) { negativos.gameObject.SetActive(true); }
        if (caso >= 43) { parentesis.gameObject.SetActive(true); }

        if (caso >= 44) { signos.gameObject.SetActive(true); }

    }
}
