using UnityEngine;
using UnityEngine.UI;


public class LangueSystem : MonoBehaviour
{
    public langage Langues;
    public static LangueSystem instance;

    /// <summary>
    /// The first instance survives scene loads, and any later copy destroys its own object, so
    /// instance always stays the first one.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The text must spell an enum name exactly; unmatched text leaves the language unchanged.
    /// </summary>
    public void SetLangue(Text text)
    {
        if (System.Enum.TryParse(text.text, out langage langue))
        {
            Langues = langue;
        }
    }

    /// <summary>
    /// Only public properties match this lookup, not fields.
    /// </summary>
    public void TakeVariable(Text text)
    {
        // Nom de la variable passée
        string propName = text.text;

        // Récupérer la propriété par son nom
        var prop = GetType().GetProperty(propName);

        if (prop != null)
        {
            // Si la propriété est trouvée, récupérer sa valeur
            Debug.Log($"La valeur de {propName} est : {prop.GetValue(this)}");
        }
        else
        {
            // Si la propriété n'est pas trouvée
            Debug.LogWarning($"{propName} non trouvée.");
        }
    }
}
