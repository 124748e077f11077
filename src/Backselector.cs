/*
 * Wires the assigned button so that clicking it loads the scene named Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Backselector : MonoBehaviour
{
    public Button backb;
    void Start()
    {
        backb.onClick.AddListener(back);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void back(){
        SceneManager.LoadScene("Menu");
    }
}
