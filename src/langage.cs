/// <summary>
/// The languages that a Langue holds a text for.
/// </summary>
public enum langage
{
    Francais,
    Anglais,
    Lingala
}
