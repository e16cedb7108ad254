/*
 * Shows one of three Inspector strings in a UI Text, chosen by the language held in
 * LangueSystem.instance. Awake finds the Text component and caches the current language. Update
 * polls the singleton each frame and rewrites the text only when the language has changed.
 * ExecuteInEditMode makes this also run in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class Langue : MonoBehaviour
{
    public Text TextUI;

    [TextArea(3, 10)] public string Francais;
    [TextArea(3, 10)] public string Anglais;
    [TextArea(3, 10)] public string Lingala;

    langage currentLangue;

    private void Awake()
    {
        if (!TextUI)
        {
            TextUI = GetComponent<Text>();
        }
        if (LangueSystem.instance)
        {
            currentLangue = LangueSystem.instance.Langues;
        }
        UpdateText();
    }

    private void Update()
    {
        if (!TextUI || !LangueSystem.instance)
        {
            return;
        }
        if (LangueSystem.instance.Langues != currentLangue)
        {
            currentLangue = LangueSystem.instance.Langues;
            UpdateText();
        }
    }

    void UpdateText()
    {
        switch (currentLangue)
        {
            case langage.Francais:
                TextUI.text = Francais;
                break;
            case langage.Anglais:
                TextUI.text = Anglais;
                break;
            case langage.Lingala:
                TextUI.text = Lingala;
                break;
            // Any value outside the three named cases falls back to the French text.
            default:
                TextUI.text = Francais;
                break;
        }
    }
}
