/*
 * Level selector: Start creates one button per level reached under parentObject, labels each one,
 * and stores its level number on the button's Butons component.
 */
using UnityEngine;
using TMPro;

public class MenuLevel : MonoBehaviour
{
    public GameObject ButtonsPrefab;
    public Vector3 spawnPosition = Vector3.zero;
    public Transform parentObject;
    public int lvlreach;

    void Start()
    {
        Buttonscreate();
    }

    void Update()
    {
        
    }
    private void Buttonscreate(){
        lvlreach=PlayerPrefs.GetInt("lvlreach",0);
        Debug.Log($"{lvlreach}");
        // Buttons run from 1 to lvlreach; with nothing saved, lvlreach is 0 and no buttons appear.
        for (int i = 1; i <= lvlreach; i++)
        {
            GameObject button = Instantiate(ButtonsPrefab, parentObject);
            button.name =($"{i}");
            button.GetComponent<Butons>().lvlnumber = i;
            TMP_Text textMeshPro = button.GetComponentInChildren<TMP_Text>();
            if (textMeshPro != null)
            {
                textMeshPro.text = $"lvl {i}  ";
            }
          
        }
    }
}
