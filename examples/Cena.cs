// The start: the host's part that Unity would do with the game's scene, and no more. It creates the GameObjects
// that the scripts look up, adds the scripts and fills their inspector fields, then runs the engine loop: each
// typed line names a public method of one of the scripts with its argument (the button that calls it), the loop
// runs some seconds of game time, and the Texts whose content changed are printed, with the open cells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene the way Unity would and runs the engine loop one typed line at a time.
/// Each line calls a public method of one of the scripts, or makes a die hit a side of the table.
/// Time then runs, and the Texts that changed and the open cells are printed.
/// </summary>
public static class Cena
{
    /// <summary>
    /// Path of the score sheet; its column cells hang under it, and Chamar looks cells up by the
    /// shorter path starting at its last segment, Bloco.
    /// </summary>
    public const string bloco = "Canvas/Jogar/SettingsWindow/Tabela/Bloco";
    /// <summary>
    /// Each column gets 18 cells numbered 0 to 17, and its name follows "setValor" in the typed
    /// method names, so "setValorDesordem 1" targets cell Desordem/0.
    /// </summary>
    private static readonly string[] colunas = { "Descendente", "Ascendente", "Seco", "Desordem" };
    /// <summary>
    /// Game time that Engine.Run advances after every typed line, whether or not the call
    /// succeeded.
    /// </summary>
    private const float segundos = 20f;

    /// <summary>
    /// Listing a leaf is enough, since Criar also creates every missing parent on the way to it.
    /// </summary>
    private static readonly string[] caminhos =
    {
        "GameManager", "Main Camera", "Background", "DadosSpawnPoint", "Tabuleiro/Mesa/SocarMesa/BalancarMesa",
        "Tabuleiro/Mesa/LateralEsquerda", "Tabuleiro/Mesa/LateralDireita", "Tabuleiro/CriarDados",
        "MaoEsquerda/hand_right", "MaoDireita/hand_left",
        "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/SomaDosDados/txtSomaDosDados",
        "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/SomaDosDados/Hand",
        "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/TrashRed", "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/TrashGreen",
        "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/TrashBlue", "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/TrashYellow",
        "Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/TrashWhite", "Canvas/Jogar/SettingsWindow/Jogar/Recorde/Titulo",
        "Canvas/Jogar/SettingsWindow/Jogar/Resultado/Pontos", "Canvas/Jogar/SettingsWindow/Jogar/Resultado/Registrar/Text",
        "Canvas/Jogar/SettingsWindow/Jogar/Resultado/Registrar/Hand", "Canvas/Jogar/SettingsWindow/Jogar/PontuacaoTotal/PontosTotal",
        "Canvas/Jogar/SettingsWindow/Jogar/PontuacaoTotal/Label/Typography", "Canvas/Jogar/SettingsWindow/Jogar/Round/Label",
        "Canvas/Jogar/SettingsWindow/Jogar/Round/Round", "Canvas/Jogar/SettingsWindow/Jogar/Button/BackButton",
        "Canvas/Jogar/SettingsWindow/Jogar/Button/QuitButton", "Canvas/Jogar/SettingsWindow/Jogar/TabelaButton",
        "Canvas/Jogar/SettingsWindow/Jogar/ConfirmeNovoJogo", "Canvas/Jogar/SettingsWindow/Quit/Text",
        "Canvas/Jogar/SettingsWindow/Fim/TituloPontuacao", "Canvas/Jogar/SettingsWindow/Fim/PontuacaoFinal/Pontos",
        "Canvas/Jogar/SettingsWindow/Fim/ButtonNovo/Text", "Canvas/Jogar/SettingsWindow/Fim/ButtonEncerrar/Text",
        "Canvas/Jogar/SettingsWindow/Tabela/Confirm", "Canvas/Jogar/SettingsWindow/Tabela/BackButton",
        "Canvas/Jogar/SettingsWindow/Tabela/Total/Total", "Canvas/Jogar/SettingsWindow/Tabela/HelpTabela",
        bloco + "/BlocoSuperior/TituloBlocoSuperior/Typography", bloco + "/BlocoInferior/TituloBlocoInferior/Typography",
        bloco + "/BlocoInferior/Titulo Inferior/Quadra", bloco + "/BlocoInferior/Titulo Inferior/Minimo",
        bloco + "/BlocoInferior/Titulo Inferior/Maximo", bloco + "/BlocoTotal1/Titulo Parcial 1/Bonus",
        "Canvas/Classificacao/SettingsWindow/Topo/Titulo", "Canvas/Classificacao/SettingsWindow/ClassificacaoTexto",
        "Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado/Dado1", "Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado/Dado2",
        "Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds/ON", "Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds/OFF",
        "Canvas/Opcoes/SettingsWindow/OptionsMenu/Music/ON", "Canvas/Opcoes/SettingsWindow/OptionsMenu/Music/OFF",
    };

    /// <summary>
    /// Each clip goes into GameManager.listaDeAudio in this order, so a clip's index is its place
    /// here; the first three match Sounds.colisao, menu_click and nao_permitido (0, 1, 2).
    /// </summary>
    private static readonly string[] sons =
    {
        "colisao", "menu_click", "nao_permitido", "remover_dado", "lancamento", "full_hand",
        "sequencia_minima", "sequencia_maxima", "yam", "dado_lancado", "socar_mesa", "pontuacao_final",
    };

    /// <summary>
    /// Full path to object, so a path is created once and every later Criar with it returns the
    /// same object.
    /// </summary>
    private static Dictionary<string, GameObject> criados;
    /// <summary>
    /// Searched in order by Chamar; the first script with a matching method wins.
    /// </summary>
    private static List<MonoBehaviour> scripts;
    /// <summary>
    /// The text last printed for each Text, so Mostrar prints only changes.
    /// </summary>
    private static Dictionary<Text, string> vistos;
    /// <summary>
    /// The open-cell list last printed, "none" when no cell is open.
    /// </summary>
    private static string abertas;

    // Builds the scene (the free build); nothing runs before the first Engine.Run.
    public static GameManager Montar()
    {
        // A new scene, with the caches tied to the old one reset alongside it.
        Engine.NewScene();
        criados = new Dictionary<string, GameObject>();
        vistos = new Dictionary<Text, string>();
        abertas = "none";
        foreach (string caminho in caminhos)
            Criar(caminho);
        // Gives paths such as bloco/Seco/0 to bloco/Seco/17, the same ones Coluna finds with
        // GameObject.Find.
        foreach (string coluna in colunas)
            for (int i = 0; i < 18; i++)
                Criar(bloco + "/" + coluna + "/" + i);
        // Criar returns the objects already made from caminhos, so these lines only add tags,
        // positions and components; "MainCamera" is the tag Camera.main looks for.
        Criar("Main Camera").tag = "MainCamera";
        Criar("DadosSpawnPoint").transform.position = new Vector3(0, 500, 0);
        Criar("Tabuleiro").transform.position = new Vector3(0, 517, 0);
        foreach (string lateral in new[] { "LateralEsquerda", "LateralDireita" })
        {
            // Each side is tagged with its own name and given a Collider, which a "colour side"
            // line passes to the die in a Collision.
            Criar("Tabuleiro/Mesa/" + lateral).tag = lateral;
            Criar("Tabuleiro/Mesa/" + lateral).AddComponent<Collider>();
        }

        GameManager gameManager = Criar("GameManager").AddComponent<GameManager>();
        gameManager.leaderboardsId = 1;
        gameManager.goBackground = Criar("Background");
        gameManager.freeVersion = true;
        // Clips are added in the order of sons, so listaDeAudio[i] is named sons[i].
        foreach (string som in sons)
            gameManager.listaDeAudio.Add(new AudioClip { name = som });

        JogarDadosManager jogar = Criar("Canvas/Jogar").AddComponent<JogarDadosManager>();
        jogar.gameManager = gameManager.gameObject;
        jogar.goBloco = Criar(bloco);
        jogar.goSocarMesa = Criar("Tabuleiro/Mesa/SocarMesa");
        jogar.tabuleiroPosicao = Criar("Tabuleiro").transform;
        // Each effect is a prefab with the given number of Text children; for example,
        // PontosJogada has three and EfeitoRemoverDado none.
        jogar.quadraEfeito = Efeito("QuadraEfeito", 2);
        jogar.fullHandEfeito = Efeito("FullHandEfeito", 2);
        jogar.sequenciaMinEfeito = Efeito("SequenciaMinEfeito", 2);
        jogar.sequenciaMaxEfeito = Efeito("SequenciaMaxEfeito", 2);
        jogar.yamEfeito = Efeito("YamEfeito", 2);
        jogar.pontosJogada = Efeito("PontosJogada", 3);
        jogar.efeitoTextoLancamento = Efeito("EfeitoTextoLancamento", 2);
        jogar.efeitoRemoverDado = Efeito("EfeitoRemoverDado", 0);

        // Sits on the same object as jogar.goBloco, so both scripts refer to one sheet object.
        Bloco scriptBloco = Criar(bloco).AddComponent<Bloco>();
        scriptBloco.gameManager = gameManager.gameObject;
        scriptBloco.jogarDadosManager = jogar.gameObject;

        Classificacao classificacao = Criar("Canvas/Classificacao").AddComponent<Classificacao>();
        classificacao.gameManager = gameManager.gameObject;

        Criar("MaoEsquerda").AddComponent<MoverMao>();
        Criar("MaoDireita").AddComponent<MoverMao>();
        // Gives the lookup order for Chamar: a name found in two scripts runs on JogarDadosManager
        // first, then GameManager, Bloco, Classificacao.
        scripts = new List<MonoBehaviour> { jogar, gameManager, scriptBloco, classificacao };
        return gameManager;
    }

    /// <summary>
    /// Returns the object for a path, creating it on first use with the last segment as its name.
    /// Its parent chain is made recursively, so "Tabuleiro/Mesa" makes Mesa under Tabuleiro,
    /// creating Tabuleiro first if needed.
    /// </summary>
    private static GameObject Criar(string caminho)
    {
        GameObject objeto;
        if (!criados.TryGetValue(caminho, out objeto))
        {
            int barra = caminho.LastIndexOf('/');
            criados[caminho] = objeto = new GameObject(caminho.Substring(barra + 1));
            // A path with no slash (barra is -1) gives a root object.
            if (barra > 0)
                objeto.transform.SetParent(Criar(caminho.Substring(0, barra)).transform);
        }
        return objeto;
    }

    // A prefab, kept out of the scene, with its Text children.
    private static GameObject Efeito(string nome, int textos)
    {
        GameObject efeito = new GameObject(nome) { tag = "EfeitoFx" };
        // Children are named Texto1 to TextoN, each with a Text; a count of 0 leaves the prefab
        // without children.
        for (int i = 1; i <= textos; i++)
        {
            GameObject texto = new GameObject("Texto" + i);
            texto.transform.SetParent(efeito.transform);
            texto.AddComponent<Text>();
        }
        return Engine.Asset(efeito);
    }

    // One typed line: "Method [argument]" of a script, or "colour side" for a die hitting a side of the table.
    public static void Executar(string linha)
    {
        // Splits at the first space only, so the argument may itself hold spaces. An empty line
        // gives no parts and just lets time run.
        string[] partes = linha.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // Chamar returns false only when no die and no script method matched the name.
            if (partes.Length > 0 && !Chamar(partes[0], partes.Length > 1 ? partes[1] : null))
                Console.WriteLine("no such method: " + partes[0]);
        }
        catch (Exception e)
        {
            // Invoke wraps the called method's exception, so the inner message is printed. The
            // loop goes on, and time still runs.
            Console.WriteLine((e.InnerException ?? e).Message);
        }
        Engine.Run(segundos);
        Mostrar();
    }

    private static bool Chamar(string nome, string argumento)
    {
        // "colour side" line: if the first word names a die, it gets OnCollisionEnter with the
        // collider of the object named by the argument, as in "red LateralDireita".
        GameObject dado = GameObject.Find(nome);
        if (dado != null && dado.GetComponent<Die>() != null)
        {
            dado.SendMessage("OnCollisionEnter", new Collision { collider = GameObject.Find(argumento).GetComponent<Collider>() });
            return true;
        }
        foreach (MonoBehaviour script in scripts)
        {
            // Matches by name and parameter count only: one parameter when an argument was typed,
            // none otherwise.
            MethodInfo metodo = script.GetType().GetMethods().FirstOrDefault(m => m.Name == nome && m.GetParameters().Length == (argumento == null ? 0 : 1));
            if (metodo == null)
                continue;
            // Typed rows count from 1, so "setValorSeco 3" checks Bloco/Seco/2. A cell whose
            // Button is disabled is refused before the method runs, and a non-numeric row throws
            // inside int.Parse and is reported by Executar.
            if (nome.StartsWith("setValor") && !GameObject.Find("Bloco/" + nome.Substring(8) + "/" + (int.Parse(argumento) - 1)).GetComponent<Button>().enabled)
            {
                Console.WriteLine("that cell is not open");
                return true;
            }
            // The argument is converted to the parameter's type with the invariant culture, so
            // "2.5" parses the same on any locale.
            object[] argumentos = argumento == null ? null : new[] { Convert.ChangeType(argumento, metodo.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            object resultado = metodo.Invoke(script, argumentos);
            // Non-null results are printed, with string arrays joined by commas.
            if (resultado != null)
                Console.WriteLine(resultado is string[] lista ? string.Join(", ", lista) : resultado);
            return true;
        }
        return false;
    }

    // Prints each Text whose content changed, and the open cells when they changed.
    private static void Mostrar()
    {
        // A Text not seen before counts as empty, so a new Text that is still empty prints
        // nothing.
        foreach (Text texto in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (vistos.GetValueOrDefault(texto, string.Empty) != texto.text)
                Console.WriteLine(Caminho(texto.transform) + ": " + texto.text);
            vistos[texto] = texto.text;
        }
        List<string> celulas = new List<string>();
        // Each cell with an enabled Button is listed as the command that would fill it, with its
        // row from 1; its colour shows as red only for an exact Color.red, otherwise green.
        foreach (string coluna in colunas)
            for (int i = 0; i < 18; i++)
            {
                GameObject celula = Criar(bloco + "/" + coluna + "/" + i);
                if (celula.GetComponent<Button>().enabled)
                    celulas.Add("setValor" + coluna + " " + (i + 1) + (celula.GetComponent<Image>().color.Equals(Color.red) ? " (red)" : " (green)"));
            }
        string lista = celulas.Count == 0 ? "none" : string.Join(", ", celulas);
        // Printed only when the list differs from the one printed last.
        if (lista != abertas)
            Console.WriteLine("open cells: " + lista);
        abertas = lista;
    }

    /// <summary>
    /// Root first, names joined by slashes, in the same form as the paths in caminhos.
    /// </summary>
    private static string Caminho(Transform t)
    {
        return t.parent == null ? t.gameObject.name : Caminho(t.parent) + "/" + t.gameObject.name;
    }
}
