/*
 * Each grid tile shows a random sprite and is dug by double-clicking it. Digging the treasure tile
 * hides the grid, opens the Next panel, and advances the saved level (lvlnumber) and the
 * level-selector limit (lvlreach). Digging any other tile adds a miss to the saved intentos
 * counter and updates the shovel label. Either way, the tile is removed 0.3 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class Tiles : MonoBehaviour
{
    public GameObject tile;
    public int x;
    public int y;
    public string id;
    public bool valido;
    public int lvlcase;
    public int lvlreach;
    public int intentos;
    private TextMeshProUGUI tmpTexto;
    public TextMeshProUGUI palas;
    public GameObject panel;
    public GameObject Next;
    public GameObject Grid;
    public Sprite newSprite;
    public Sprite newSprite1;
    public Sprite newSprite2;
    public Sprite newSprite3;
    public Sprite newSprite4;
    public Sprite newSprite5;
    public Sprite newSprite6;
    public Sprite newSprite7;
    public Sprite newSprite8;
    
    private float doubleClickStart = 0;

    private void Start()
    {
        ChangeSprite();
        palas.text = "x 5";
        palas.color = new Color(0f,0f,0f);
    }
    void Update()
{   
}


    /// <summary>
    /// Needs a collider on the tile; a second release within 0.3 s of the first counts as a double
    /// click.
    /// </summary>
    void OnMouseUp()
    { 
            if (Time.time - doubleClickStart < 0.3f)
        {
            OnDoubleClick();
            // Setting -1 makes the next gap at least 1 s, so a third quick click starts a new pair
            // instead of digging again.
            doubleClickStart = -1;
        }
        else
        {
            doubleClickStart = Time.time;
        }
    }

    private void Nextlvl(){
        panel.SetActive(false);
            tmpTexto = Next.GetComponentInChildren<TextMeshProUGUI>(true);

            tmpTexto.text= "Hemos terminado el trabajo aqui, Te parece irnos a la siguiente zona?";

            Debug.Log(" Has encontrado el tesoro");
            // Example: saved level 3 becomes 4 and is stored as both lvlnumber and lvlreach.
            // lvlreach is only written while the new level is 51 or below, so the selector stops
            // at 51 buttons.
            lvlcase = PlayerPrefs.GetInt("lvlnumber",0);
            lvlcase++;
            lvlreach = lvlcase;
            Debug.Log($"{lvlreach} before if");
            if(lvlcase <=51){
            Debug.Log($"{lvlreach} lvlreach");
            PlayerPrefs.SetInt("lvlreach",lvlreach);
            }
            
            PlayerPrefs.SetInt("lvlnumber",lvlcase);
            Next.SetActive(true);
    }

    void OnDoubleClick()
    {
        Debug.Log("Cell clicked: " + tile.name);
        

        if (valido)
        {
            Grid.SetActive(false);
            Debug.Log("Objeto encontrado: " + Next.name);
            

            //Fuction que activa siguiente lvl
            Nextlvl();
            Debug.Log($"{lvlcase} ");

        }
        else
        {
           // Misses are kept in PlayerPrefs, shared by all tiles and kept across scene loads; for
           // example, a stored 2 becomes 3 and the label reads x 2.
           intentos = PlayerPrefs.GetInt("intentos",0);
           intentos++;
           palas.color = new Color(0f,0f,0f);
           palas.text = $"x {5-intentos}";
            PlayerPrefs.SetInt("intentos",intentos);
            Debug.Log("la ubicacion " + tile.name + " es incorrecta");
        }   

        Destroy(tile, 0.3f);    

    }
    public void ChangeSprite()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // Integer Random.Range excludes its upper bound, so this returns 1 to 7.
        switch (Random.Range(1,8)){
            case 1:
                spriteRenderer.sprite = newSprite;
                break;
            case 2:
                spriteRenderer.sprite = newSprite1;
                break;
            case 3:
                spriteRenderer.sprite = newSprite2;
                break;
            case 4:
                spriteRenderer.sprite = newSprite3;
                break;
            case 5:
                spriteRenderer.sprite = newSprite4;
                break;
            case 6:
                spriteRenderer.sprite = newSprite5;
                break;
            case 7:
                spriteRenderer.sprite = newSprite6;
                break;
            case 8:
                spriteRenderer.sprite = newSprite7;
                break;
            case 9:
                spriteRenderer.sprite = newSprite8;
                break;
            default:
                spriteRenderer.sprite = newSprite8;
                break;
        }
    }

}
