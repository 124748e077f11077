/*
 * Yes/no buttons: Si reloads the current scene and No loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Operation : MonoBehaviour
{
    public Button Si;
    public Button No;

    // Start is called before the first frame update
    void Start()
    {
        Si.onClick.AddListener(reiniciar);
        No.onClick.AddListener(salir);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void reiniciar(){
        // Reloading by name rebuilds every object in the scene, so all in-memory state starts
        // over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    private void salir(){
        SceneManager.LoadScene("Menu");
    }
}
