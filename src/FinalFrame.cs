/*
 * Shows dialogue lines on a TextMeshPro each time it is interacted with, choosing the list by
 * whether the referenced InteractableBook reports hasBook. Without the book the lines loop
 * forever; with it they play once in order, and reaching the last one rotates the parent to open
 * the frame.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using StarterAssets.Interactions;

public class FinalFrame : MonoBehaviour, IInteractable
{
    public List<string> SansLivre = new List<string>();
    public List<string> AvecLivre = new List<string>();
    public InteractableBook interactableBook;
    public TextMeshPro TMP;

    private int indexTextSansLivre;
    private int indexTextAvecLivre;

    private int nbTextSansLivre;
    private int nbTextAvecLivre;

    private bool isOpen;

    public void Awake()
    {
        // Counts are cached once here, so entries added to the lists later are never shown.
        nbTextSansLivre = SansLivre.Count;
        nbTextAvecLivre = AvecLivre.Count;
    }

    private void Open()
    {
        if (isOpen)
        {
            transform.parent.eulerAngles = Vector3.zero;
        }
        else
        {
            transform.parent.eulerAngles = new Vector3(0, -90 ,0);
        }
        isOpen = !isOpen;
    }

    public void Interact()
    {
        if (!interactableBook.hasBook)
        {
            TMP.text = SansLivre[indexTextSansLivre];
            // Wraps to 0, so with 3 lines the index runs 0,1,2,0; SansLivre must hold at least one
            // entry.
            indexTextSansLivre = (indexTextSansLivre + 1) % nbTextSansLivre;
        }
        else
        {
            if (indexTextAvecLivre < nbTextAvecLivre) TMP.text = AvecLivre[indexTextAvecLivre];
            indexTextAvecLivre++;

            // With 3 lines the third interaction shows AvecLivre[2], makes the index 3 and opens;
            // later calls pass 3 and change nothing.
            if(indexTextAvecLivre == nbTextAvecLivre)
            {
                Open();
            }
        }
    }

}
