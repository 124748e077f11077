/*
 * Pause menu controller: the open button and Escape toggle pausing, which freezes time and
 * disables the camera controller while the menu shows. The menu's buttons resume play, reload the
 * scene, or return to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;


public class QuestHuB : MonoBehaviour
{
    public GameObject pauseMenuUI;
    public MonoBehaviour cameraController;
    private bool isPaused = false;
    public Button resumeB;
    public Button RestartB;
    public Button exitB;
    public Button openB;
    public GameObject gridcamobj;
    public GameObject tileset;
    // Start is called before the first frame update
    void Start()
    {
        resumeB.onClick.AddListener(Resume);
        RestartB.onClick.AddListener(RestartGame);
        exitB.onClick.AddListener(QuitToMainMenu);
        openB.onClick.AddListener(Pause);
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Input is read in LateUpdate, which still runs when timeScale is 0, so Escape keeps
        // working while paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused)
            {
                //Método para reanudar la pausa
                Resume();
            }
            else
            {
                //Método para pausar el juego
                Pause();
            }
        }
    }

    public void Resume()
    {
        // The GridCam component is fetched on each resume, and its drag flag is cleared so no drag
        // state survives the pause.
        GridCam gridCame = gridcamobj.GetComponent<GridCam>();
    cameraController.enabled = true;
    
        // Establecer isDragging como false
        gridCame.isDragging = false;

    pauseMenuUI.SetActive(false);
    Time.timeScale = 1f;
    isPaused = false;
    }
    
    public void Pause()
    {
        if (isPaused)
        {
            pauseMenuUI.SetActive(false);
            cameraController.enabled = true;
            isPaused = false;
            Time.timeScale = 1f;
        }else{
            isPaused = true;
            cameraController.enabled = false;
            pauseMenuUI.SetActive(true);
            Time.timeScale = 0f;
        }
        
    }

    public void RestartGame() 
    {
        // timeScale is global and survives scene loads, so it is restored first; otherwise the
        // reloaded scene would start frozen.
        Time.timeScale = 1f;

        //Reinicia la escena actul.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void QuitToMainMenu() 
    {
        // timeScale survives scene loads, so it is restored here too.
        Time.timeScale = 1f;
        //Carga la escena del menú principal
        SceneManager.LoadScene("Menu");
    }
}
