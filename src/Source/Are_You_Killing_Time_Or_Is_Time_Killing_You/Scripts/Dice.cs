/*
 * Keeps a static list of the dice thrown and scores the throw from it. Roll builds each die as a
 * new GameObject with a d6 or d10 Die, a Rigidbody pushed by the given force, a Colisao and a
 * material, and adds it to the list. Delete and Clear destroy dice and take them out of the list.
 * The scoring methods read every die's value through Valores, so a die still rolling or resting
 * cocked counts as 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The dice on the table, each a GameObject named by its colour.
public static class Dice
{
    /// <summary>
    /// Names aren't checked for duplicates, so Delete, Pontos and EfeitoRemoverDado act on the
    /// first die with a given name.
    /// </summary>
    private static List<GameObject> dados = new List<GameObject>();

    public static bool rolling
    {
        // True while any die's Rigidbody still moves.
        get { return dados.Exists(d => d.GetComponent<Die>().rolling); }
    }

    // dice: "1d6" (or "1d10"); mat: a material of Resources/Materials; name: the die's colour.
    public static void Roll(string dice, string mat, Vector3 spawnPoint, Vector3 force, string name)
    {
        GameObject dado = new GameObject(name);
        if (dice.EndsWith("d10"))
            dado.AddComponent<Die_d10>();
        else
            dado.AddComponent<Die_d6>();
        dado.AddComponent<Rigidbody>().AddForce(force);
        dado.AddComponent<Colisao>();
        dado.AddComponent<MeshRenderer>().material = Resources.Load("Materials/" + mat, typeof(Material)) as Material;
        dado.transform.position = spawnPoint;
        dado.transform.rotation = Random.rotation;
        dados.Add(dado);
    }

    public static int Count()
    {
        return dados.Count;
    }

    public static void Clear()
    {
        foreach (GameObject dado in dados)
            Object.Destroy(dado);
        dados.Clear();
    }

    public static void Delete(string name)
    {
        GameObject dado = Dado(name);
        if (dado != null)
        {
            Object.Destroy(dado);
            dados.Remove(dado);
        }
    }

    public static int Pontos(string cor)
    {
        GameObject dado = Dado(cor);
        return dado == null ? 0 : dado.GetComponent<Die>().value;
    }

    public static int SomaDosPontos()
    {
        return Valores().Sum();
    }

    // Like "5 dice : 2 3 3 5 6 = 19", "?" for a die that can't be read.
    public static string AsString()
    {
        string faces = string.Concat(Valores().Select(v => " " + (v == 0 ? "?" : v.ToString())));
        return Count() + " dice :" + faces + " = " + SomaDosPontos();
    }

    public static int Yam()
    {
        // The largest group holds all five dice, so 4 4 4 4 4 scores their sum, 20.
        return Grupos().First().Count() == 5 ? SomaDosPontos() : 0;
    }

    public static int FullHand()
    {
        // Group sizes must be exactly 3 then 2, so 2 2 2 5 5 scores 16, while five of a kind does
        // not count.
        return Grupos().Select(g => g.Count()).SequenceEqual(new[] { 3, 2 }) ? SomaDosPontos() : 0;
    }

    public static int SequenciaMinima()
    {
        // Order doesn't matter: 3 1 5 2 4 sorts to 1 2 3 4 5 and scores a fixed 15.
        return Valores().OrderBy(v => v).SequenceEqual(new[] { 1, 2, 3, 4, 5 }) ? 15 : 0;
    }

    public static int SequenciaMaxima()
    {
        return Valores().OrderBy(v => v).SequenceEqual(new[] { 2, 3, 4, 5, 6 }) ? 20 : 0;
    }

    public static int Quadra()
    {
        IGrouping<int, int> maior = Grupos().First();
        // Four or more of one face score four times that face, so 6 6 6 6 1 gives 24 and five 3s
        // give 12.
        return maior.Count() >= 4 ? maior.Key * 4 : 0;
    }

    // Throws again the dice that can't be read.
    public static void Mexer()
    {
        // Only dice reading 0 get a new random rotation, which includes dice that are still
        // rolling.
        foreach (GameObject dado in dados.Where(d => d.GetComponent<Die>().value == 0))
            dado.transform.rotation = Random.rotation;
    }

    public static void EfeitoCriarDado(Vector3 posicao, string efeito)
    {
        GameObject.Find(efeito).transform.position = posicao;
    }

    public static void EfeitoRemoverDado(string name, GameObject efeito)
    {
        GameObject dado = Dado(name);
        // Copies the effect at the die's position; nothing happens when no die has that name.
        if (dado != null)
            Object.Instantiate(efeito, dado.transform.position, Quaternion.identity);
    }

    private static GameObject Dado(string name)
    {
        return dados.Find(d => d.name == name);
    }

    private static List<int> Valores()
    {
        return dados.Select(d => d.GetComponent<Die>().value).ToList();
    }

    // The faces grouped, the most repeated first.
    private static List<IGrouping<int, int>> Grupos()
    {
        // OrderByDescending keeps ties in first-seen order, so 3 5 5 3 1 gives the 3s, then the
        // 5s, then the 1.
        return Valores().GroupBy(v => v).OrderByDescending(g => g.Count()).ToList();
    }
}
