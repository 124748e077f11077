using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class Background : MonoBehaviour
{
    public Sprite Argentina;
    public Sprite Japon;
    public Sprite Guatemala;
    public Sprite Grecia;

    public Sprite PeruMachupichu;
    public Sprite PeruCaral;
    public Sprite PeruPuruchuco;
    
    public Camera mainCamera;

    private int caso;
    void Start()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        // Calculate the world width and height based on aspect ratio
        float worldHeight = 2f * mainCamera.orthographicSize;
        float worldWidth = worldHeight * mainCamera.aspect;

        // Adjust the scale of the background sprite to cover the world area
        transform.localScale = new Vector3(worldWidth / 10f, worldHeight / 10f, 1f); // Assuming default sprite size of 10x10 units

        caso = PlayerPrefs.GetInt("lvlnumber", 0); 
        Image image_ = GetComponent<Image>();
        if (caso >= 7)
        {
            image_.sprite = PeruMachupichu;
        }

        if (caso >= 10){
            image_.sprite = PeruCaral;
        }

        if (caso >= 18){
            image_.sprite = PeruPuruchuco;
        }


        if (caso >= 23){
            image_.sprite = Guatemala;
        }

        if (caso >= 33){
            image_.sprite = Grecia;
        }

        if (caso >= 40){
            image_.sprite = Argentina;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
