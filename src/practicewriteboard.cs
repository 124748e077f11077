/*
 * Arithmetic practice board: opercation builds a problem from the enabled operation toggles and
 * stores its answer in result, and the input field's end-edit handler compares the typed digits
 * against it. A correct answer raises the streak and deals a new problem; a wrong one resets the
 * streak, shows the best combo and keeps the same problem. Update keeps at least one toggle on by
 * locking the last active one.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class practicewriteboard : MonoBehaviour
{
    public Toggle Suma;
    public Toggle Resta;
    public Toggle Multi;
    public Toggle Divi;
    public TMP_Text Operation;
    public TMP_InputField respuesta;
    public TMP_Text combo;
    public TMP_Text seguidas;
    public Button newoperation;
    /// <summary>
    /// Expected answer for the problem on screen; for division it holds the quotient.
    /// </summary>
    private int result;
    private int resultado;
    /// <summary>
    /// com mirrors the streak counter segui, which holds the count the next correct answer will
    /// display; comtemp keeps the highest com seen, one more than the best streak.
    /// </summary>
    private int com = 1;
    private int segui = 1;
    private int comtemp;
    private void Start()
    {
        respuesta.onEndEdit.AddListener(OnInputEndEdit);
         Suma.onValueChanged.AddListener(OnToggleValueChanged);
        newoperation.onClick.AddListener(newop);
        opercation();
    }

    // Update is called once per frame
    void Update()
    {
        // Each single-toggle check locks the one toggle left on so it can't be unchecked; the pair
        // checks below unlock all four once two are on.
        if (!Resta.isOn && !Multi.isOn && !Divi.isOn)
        {
            Suma.interactable = false;
        }
        if (!Suma.isOn && !Multi.isOn && !Divi.isOn)
        {
            Resta.interactable = false;
        }
        if (!Suma.isOn && !Resta.isOn && !Divi.isOn)
        {
            Multi.interactable = false;
        }

        if (!Suma.isOn && !Resta.isOn && !Multi.isOn)
        {
            Divi.interactable = false;
        }
        if (Suma.isOn && Resta.isOn)
        {
            Suma.interactable = true;
            Resta.interactable = true;
            Multi.interactable = true;
            Divi.interactable = true;
        }
        if (Multi.isOn && Divi.isOn)
        {
            Suma.interactable = true;
            Resta.interactable = true;
            Multi.interactable = true;
            Divi.interactable = true;
        }
        if (Suma.isOn && (Divi.isOn || Multi.isOn))
        {
            Suma.interactable = true;
            Resta.interactable = true;
            Multi.interactable = true;
            Divi.interactable = true;
        }
        if (Resta.isOn && Divi.isOn)
        {
            Suma.interactable = true;
            Resta.interactable = true;
            Multi.interactable = true;
            Divi.interactable = true;
        }
        if (Resta.isOn && Multi.isOn)
        {
            Suma.interactable = true;
            Resta.interactable = true;
            Multi.interactable = true;
            Divi.interactable = true;
        }

    }

    private void opercation()
    {

        respuesta.ActivateInputField();
        int a = 0;
        int b = 0;

        // Range(1, 6) gives 1 to 5, and 5 falls into the shared case 4/default, so division is
        // picked twice as often. A disabled operation re-rolls by calling opercation again, which
        // needs at least one toggle on.
        int value = UnityEngine.Random.Range(1, 6);
        switch (value)
        {
            case 1:
                
                if (Suma.isOn)
                {
                     a = UnityEngine.Random.Range(1, 20);
                     b = UnityEngine.Random.Range(1, 20);
                     result = a + b;

                    Operation.text = $" {a} + {b}=";
                }
                else
                {
                    opercation();
                }

                break;
            case 2:
                
                if (Resta.isOn)
                {
                     a = UnityEngine.Random.Range(1, 20);
                     // b is below a, or 1 when a is 1, so the answer is never negative.
                     b = UnityEngine.Random.Range(1, a);
                     result = a - b;

                    Operation.text = $"   {a} - {b}=";
                }
                else
                {
                    opercation();
                }

                break;
            case 3:
                
                if (Multi.isOn)
                {
                     a = UnityEngine.Random.Range(1, 10);
                     b = UnityEngine.Random.Range(1, 10);
                     result = a * b;
                    
                    string aa = $"";
                    string ab = $"{a}";
                    string ac = $" +{a}";
                    // ad equals b, so aa repeats +a b-1 more times. For example, a=3 and b=4 show
                    // 4 +4 +4 =, then 3 +3 +3 +3 =, then 3 * 4=.
                    int ad = result / a;

                    for(int i=1; i< ad; i++){
                        aa += ac;
                    }
                    string nn = $"";
                    string mm = $"{b}";
                    string nm = $" +{b}";
                    int nd = result / b;
                    
                    for(int i=1; i< nd; i++){
                        nn += nm;
                    }
                    Operation.text = $"{mm}{nn} =\n{ab}{aa} =\n {a} * {b}=";
                }
                else
                {
                    opercation();
                }

                break;
                case 4:
                default:
                
                if (Divi.isOn)
                {
                     // The product becomes the dividend, shown as repeated subtraction. For
                     // example, a=3 and b=4 show 12 -3 -3 -3 -3 and 12 / 3=, and result is then
                     // set to the quotient 4.
                     a = UnityEngine.Random.Range(1, 10);
                     b = UnityEngine.Random.Range(1, 10);
                     result = a * b;

                   string ba = $"";
                   string bc = $" -{a}";
                   int bd = result / a;

                    for(int i=1; i< bd; i++){
                        ba += bc;
                    }
                        Operation.text = $"{result}{bc}{ba}\n {result} / {a}=";
                        result = bd;
                }
                else
                {
                    opercation();
                }
                break;
        }

    }

    private void OnInputEndEdit(string text)
    {
        Debug.Log("El usuario terminó de escribir: " + text);

        string miTexto = "";

        // Keeps only digits, so -5 reads as 5 and 1a2 as 12.
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (char.IsDigit(c))
            {
                miTexto += c.ToString();
            }
        }
        
            // The best combo is raised before this answer is judged, so it counts only earlier
            // entries.
            if(com > comtemp){
                comtemp = com;
            }
            
            // Empty input, or a digit string too long for int, fails to parse and leaves the
            // streak untouched.
            if (!int.TryParse(miTexto, out resultado))
            {
                respuesta.ActivateInputField();
                return;
            }
            if (result == resultado)
            {
                // Shows the count before incrementing: the first correct answer shows 1 and leaves
                // segui at 2.
                seguidas.text = $"Correctas seguidas= {segui}";
                segui ++; 
                com =  segui;
                opercation();
            }
            else
            {
                // A wrong answer keeps the current problem on screen.
                com = 1;
                segui = 1;
                combo.text = $"Combo maximo = {comtemp - 1}";
                seguidas.text = $"Correctas seguidas= {segui}";
            }
            respuesta.ActivateInputField();
    }
    void OnDestroy()
    {
        respuesta.onEndEdit.RemoveListener(OnInputEndEdit);
        Suma.onValueChanged.RemoveListener(OnToggleValueChanged);
    }
    void OnToggleValueChanged(bool isOn)
    {
        Debug.Log("El nuevo estado del Toggle es: " + isOn);
    }

    /// <summary>
    /// Deals a new problem without touching the streak.
    /// </summary>
    private void newop(){
        opercation();
    }
}
