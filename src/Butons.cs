/*
 * On click, saves this button's level number under the lvlnumber preference and loads the Sample
 * scene, which reads it back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Butons : MonoBehaviour
{
    public GridCam grid;
    public Button botones;
    public int lvlnumber;
    void Start()
    {
        botones.onClick.AddListener(clickderecho);
    }
    void clickderecho(){  
        Debug.Log($"{lvlnumber} lvlnumber");   
        PlayerPrefs.SetInt("lvlnumber", lvlnumber);
        SceneManager.LoadScene("Sample");
    }
}
