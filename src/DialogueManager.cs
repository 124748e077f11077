/*
 * Shows a list of lines one page at a time in a TMP text. StartDialogue refills the queue and
 * shows the first line, and each later DisplayNextSentence call shows the next one. When the queue
 * runs out, the canvas is hidden and the grid object is activated one second later. The queue
 * exists only once Start has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class DialogueManager : MonoBehaviour
{

   public TMP_Text dialogueText;
   private Queue<string> sentences;
   public GameObject canvas;
   public GameObject grid;
    void Start()
    {
        sentences = new Queue<string>(); // arreglo anonimo seria un queue
    }

public void StartDialogue (string[] dialogue)
    {
        sentences.Clear();
        foreach (string sentence in dialogue)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }


    public void DisplayNextSentence ()
    {
        if (sentences.Count == 0)
        {
            StartCoroutine(EndDialogue());
            return;
        }
        
        string sentence = sentences.Dequeue();
        // Stops the previous page's coroutine so two pages never write the text at the same time.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
        Debug.Log(sentence + " nextsentence");
    }

    IEnumerator TypeSentence ( string sentence )
    {
        dialogueText.text = "";
        dialogueText.text = sentence ?? "";
        yield return null;
    }

    IEnumerator EndDialogue()
    {
        Debug.Log(" ya acabo");
        canvas.SetActive(false); 
        yield return new WaitForSeconds(1f);
        grid.SetActive(true);
    }

}
