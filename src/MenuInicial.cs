/*
 * Main menu: Start chooses the first button's label from the saved level number, then wires each
 * button to a scene load, to quitting, or to a progress reset.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
    
    public Button inicio;
    public Button Niveles;
    public Button Salirs;
    public Button Reset;
    public Button practice;
    private int lvlcase;
    public GameObject reiniciar;


    private void Start()
    {
        TextMeshProUGUI textmecho = inicio.GetComponentInChildren<TextMeshProUGUI>();
        lvlcase = PlayerPrefs.GetInt("lvlnumber", 0);
        // Only a saved value of exactly 1 counts as a fresh game; any other value, including the
        // default 0 when nothing is saved, shows Continuar and the restart control.
        if(lvlcase == 1){
            textmecho.text = "Iniciar";
            reiniciar.SetActive(false);
        }else{
            textmecho.text = "Continuar";
        reiniciar.SetActive(true);
        }
        
        
        
        inicio.onClick.AddListener(Iniciar);
        Niveles.onClick.AddListener(lvlSelector);
        Salirs.onClick.AddListener(Salir);
        Reset.onClick.AddListener(Reiniciarfun);
        practice.onClick.AddListener(practicar);
    }
    private void Update()
    {
        
    }
    private void Iniciar()
    {
        SceneManager.LoadScene("Sample");
    }
    private void practicar(){
        SceneManager.LoadScene("operations");
    }
    private void lvlSelector(){
        SceneManager.LoadScene("LevelSelector");
    }
    private void Salir() {
        Application.Quit();
    }
    private void Reiniciarfun() {
        // Writes level 1 to the same lvlnumber key that Tiles advances after each win, then
        // reopens the level scene.
        lvlcase=1;
     PlayerPrefs.SetInt("lvlnumber",lvlcase);
     SceneManager.LoadScene("Sample");
     
    }
}
