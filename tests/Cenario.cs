using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, on a profile folder of its own, with its output captured.
public abstract class Cenario
{
    /// <summary>
    /// s is sin 45° = cos 45°, so (-s, 0, 0, s) is a quarter turn about x.
    /// </summary>
    private const float s = 0.70710678f;
    // Rotations that turn side 1 .. 6 of a d6 up.
    private static readonly Quaternion[] lados =
    {
        new Quaternion(-s, 0, 0, s), new Quaternion(1, 0, 0, 0), new Quaternion(0, 0, -s, s),
        new Quaternion(0, 0, s, s), Quaternion.identity, new Quaternion(s, 0, 0, s),
    };
    private static readonly string[] cores = { "red", "green", "blue", "yellow", "white" };

    protected GameManager gameManager;
    protected StringWriter saida = new StringWriter();

    /// <summary>
    /// Tests run one at a time because the scene, console, data folder and random generator are
    /// static. A new folder per test keeps profiles apart, seed 3 makes every throw repeatable, and
    /// the console is captured because sounds and opened links are printed there.
    /// </summary>
    protected Cenario()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "yam-tests", Guid.NewGuid().ToString());
        UnityEngine.Random.InitState(3);
        Console.SetOut(saida);
    }

    protected void Iniciar(bool freeVersion = true)
    {
        gameManager = Cena.Montar();
        gameManager.freeVersion = freeVersion;
        // Five seconds of game time is 100 frames of 0.05 s.
        Engine.Run(5);
    }

    protected static JogarDadosManager Jogar
    {
        get { return GameObject.Find("Canvas/Jogar").GetComponent<JogarDadosManager>(); }
    }

    protected static Bloco Bloco
    {
        get { return GameObject.Find(Cena.bloco).GetComponent<Bloco>(); }
    }

    protected static string Texto(string caminho)
    {
        return GameObject.Find(caminho).GetComponent<Text>().text;
    }

    protected static string Celula(string coluna, int linha)
    {
        return Texto("Bloco/" + coluna + "/" + linha);
    }

    // The colour a cell was opened in, or null when it can't be chosen.
    protected static string Aberta(string coluna, int linha)
    {
        GameObject celula = GameObject.Find("Bloco/" + coluna + "/" + linha);
        if (!celula.GetComponent<Button>().enabled)
            return null;
        // Any colour but red reads as green.
        return celula.GetComponent<Image>().color.Equals(Color.red) ? "red" : "green";
    }

    // Turns the dice on the table, red to white, to these faces.
    protected static void Faces(params int[] faces)
    {
        // Pass at most five faces, each from 1 to 6; the i-th face goes to the die of the i-th
        // colour.
        for (int i = 0; i < faces.Length; i++)
            GameObject.Find(cores[i]).transform.rotation = lados[faces[i] - 1];
    }

    // Throws five dice by hand, as the game does, showing these faces.
    protected static void Rolar(params int[] faces)
    {
        Engine.NewScene();
        Dice.Clear();
        foreach (string cor in cores)
            Dice.Roll("1d6", "d6-" + cor, new Vector3(0, 500, 0), Vector3.zero, cor);
        Faces(faces);
    }

    // A saved profile with these columns (18 comma-separated cells each).
    protected static void Salvar(string descendente, string ascendente, string seco, string desordem)
    {
        Jogo jogo = new Jogo();
        jogo.SetIdentificacaoDispositivo("YAM_teste12345");
        jogo.SetJogadorNome("Tester Jogador Numero Um");
        jogo.SetYamDescendente(descendente);
        jogo.SetYamAscendente(ascendente);
        jogo.SetYamSeco(seco);
        jogo.SetYamDesordem(desordem);
        jogo.SavePlayer();
    }

    /// <summary>
    /// These 17 commas make 18 empty cells.
    /// </summary>
    protected const string vazia = ",,,,,,,,,,,,,,,,,";
}
