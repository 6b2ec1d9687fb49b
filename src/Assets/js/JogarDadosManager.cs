/*
 * Runs one turn of a five-dice game: up to three throws, removing dice between throws, finding the
 * scoring combination, playing its effect and sliding UI panels in and out. Update polls the
 * static Dice state every frame; once five dice settle while bMostrarPontos is set, it waits, then
 * either shakes the table (MexerDadoInvalido) or calls MostraPontos. That spawns a points effect
 * and, 4.5 seconds later, BonusDisponivel, which opens the register panel. RegistrarPontuacao
 * copies the throw into the Jogo held by GameManager and opens the table. The lancamento counter,
 * the two flags and the time stamps are shared by Update, button handlers and DelayAction
 * callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


using System.Xml.Serialization;


public class JogarDadosManager : Funcao

{
    /// <summary>
    /// Values of lancamento, the number of the next throw; LancarDados increments it after starting
    /// a throw, so a value above LANCAMENTO_TERCEIRO means three throws have been made, and then
    /// MoveBotaoDado hides every die button and RemoverDado does nothing.
    /// </summary>
    public const int LANCAMENTO_PRIMEIRO = 1; 
    public const int LANCAMENTO_SEGUNDO = 2; 
    public const int LANCAMENTO_TERCEIRO = 3;

	/// <summary>
	/// Seconds without a call to SetHandLancarDados before Update shows the hint hand on the roll
	/// button.
	/// </summary>
	public const float tempoEsperaMostrarHand = 13f;

    /// <summary>
    /// Start, and most public methods, replace this instance with the one from GameManager.
    /// </summary>
    Jogo jogo = new Jogo();
    GameObject dadosSpawnPoint;
    int lancamento;
    /// <summary>
    /// Positions of the five coloured die buttons, filled by Inicializar in the order red, green,
    /// blue, yellow, white.
    /// </summary>
    Vector3[] tfExcluir;
    /// <summary>
    /// Sign flipped by HideHelpTabela and HideTabela, so panels leave to alternate sides: -1 gives
    /// an offset of -1500, and the next call gives +1500.
    /// </summary>
    float deslocarDireitaEsquerda = -1f;

    public GameObject quadraEfeito, fullHandEfeito;
    public GameObject sequenciaMinEfeito, sequenciaMaxEfeito, yamEfeito;
    public GameObject pontosJogada;

    public GameObject efeitoTextoLancamento;
    public GameObject efeitoRemoverDado;
    public GameObject goSocarMesa;
    public GameObject goBloco;

    public Transform tabuleiroPosicao;
    private Bloco scriptBloco;

    /// <summary>
    /// CalculaPontosRodada sets these five from Dice; its chained checks leave at most one of them
    /// nonzero.
    /// </summary>
    private int valorQuadra;
    private int valorFullHand;
    private int valorSequenciaMinima;
    private int valorSequenciaMaxima;
    private int valorYam;
    /// <summary>
    /// The face sum, or the detected combination's value when there is one; pontosBonus is that
    /// combination's fixed bonus.
    /// </summary>
    private int pontosRodada;
    private int pontosBonus;
    /// <summary>
    /// Gates ShowRegistrarPontuacao so the register panel opens once per throw; JogarDados and
    /// Update set it, and the panel callback clears it.
    /// </summary>
    private bool bMostrarResultado;
    /// <summary>
    /// Arms Update to start one scoring pass after five dice settle; it is cleared at once so the
    /// following frames start no second pass.
    /// </summary>
    private bool bMostrarPontos;
    bool bHabilitarTabelaSalvar = true;
    bool bHabilitarTabelaVoltar = true;
    private bool bPontosRegistrado = false;

    /// <summary>
    /// Compared with Time.time: tempoMoverDados throttles table shakes and tempoAtualizarPontuacao
    /// throttles label refreshes.
    /// </summary>
    private float tempoMoverDados;
    private float tempoAtualizarPontuacao;
	private float tempoMostrarHand;

    /// <summary>
    /// Setup resets turn state before Inicializar caches the button positions and the Bloco script;
    /// jogo is fetched again at the end because Setup read the initial instance.
    /// </summary>
    void Start()
    {		tempoMostrarHand = Time.time + tempoEsperaMostrarHand;

        Setup();
        Inicializar();
        SetMusicBackground();
        SetIdioma();
        ShowTabuleiro();

        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        goSocarMesa.GetComponent<Animator>().SetTrigger("Idle");
    }

    /// <summary>
    /// Reloads the language from Jogo and writes localized text into UI objects found by absolute
    /// hierarchy path; GameObject.Find returns null for a missing or inactive object, so renaming
    /// any of these objects makes this method throw.
    /// </summary>
    public void SetIdioma()
    {
        jogo = gameManager.GetComponent<GameManager>().GetJogo();

        SetLanguage(jogo.GetLanguage());
        SetMusicBackground();

        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/SomaDosDados/txtSomaDosDados").GetComponent<Text>().text = TEXTO_LANCAR + " " + TEXTO_DADO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Recorde/Titulo").GetComponent<Text>().text = TEXTO_MEU_RECORDE;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Resultado/Registrar/Text").GetComponent<Text>().text = TEXTO_REGISTRAR + " " + TEXTO_PONTOS;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoSuperior/TituloBlocoSuperior").GetComponent<Text>().text = TEXTO_SUPERIOR_ESQUERDO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoSuperior/TituloBlocoSuperior/Typography").GetComponent<Text>().text = TEXTO_SUPERIOR_ESQUERDO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/TituloBlocoInferior").GetComponent<Text>().text = TEXTO_INFERIOR_DIREITO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/TituloBlocoInferior/Typography").GetComponent<Text>().text = TEXTO_INFERIOR_DIREITO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/PontuacaoTotal/Label").GetComponent<Text>().text = TEXTO_PONTUACAO_TOTAL;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/PontuacaoTotal/Label/Typography").GetComponent<Text>().text = TEXTO_PONTUACAO_TOTAL;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Quit/Text").GetComponent<Text>().text = TEXTO_REALMENTE_QUER_SAIR + "?";
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Round/Label").GetComponent<Text>().text=TEXTO_RODADA;

        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/TituloBlocoInferior").GetComponent<Text>().text = TEXTO_INFERIOR_DIREITO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/TituloBlocoInferior/Typography").GetComponent<Text>().text = TEXTO_INFERIOR_DIREITO;
        // The +(20) shown here matches the bonus CalculaPontosRodada gives a Quadra.
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/Titulo Inferior/Quadra").GetComponent<Text>().text = TEXTO_QUADRA + " +(20)";
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/Titulo Inferior/Minimo").GetComponent<Text>().text = TEXTO_MINIMA;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoInferior/Titulo Inferior/Maximo").GetComponent<Text>().text = TEXTO_MAXIMA;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoSuperior/TituloBlocoSuperior").GetComponent<Text>().text = TEXTO_SUPERIOR_ESQUERDO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoSuperior/TituloBlocoSuperior/Typography").GetComponent<Text>().text = TEXTO_SUPERIOR_ESQUERDO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela/Bloco/BlocoTotal1/Titulo Parcial 1/Bonus").GetComponent<Text>().text = TEXTO_BONUS;

        GameObject.Find("Canvas/Jogar/SettingsWindow/Fim/TituloPontuacao").GetComponent<Text>().text = TEXTO_PONTUACAO_FINAL;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Fim/ButtonNovo/Text").GetComponent<Text>().text = BOTAO_NOVO_JOGO;
        GameObject.Find("Canvas/Jogar/SettingsWindow/Fim/ButtonEncerrar/Text").GetComponent<Text>().text = BOTAO_SAIR;

        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        // The round label shows Bloco's current round out of a fixed 52.
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Round/Round").GetComponent<Text>().text = goBloco.GetComponent<Bloco>().RodadaAtual() + " of 52";
    }

    /// <summary>
    /// Resets the four column strings in Jogo and the Bloco table, refreshes the round and total
    /// labels, and hands the updated Jogo back to GameManager.
    /// </summary>
    public void NewGame()
    {
        // Contains only commas, so every comma-separated field is empty.
        string vazio = ",,,,,,,,,,,,,,,,,";
        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        jogo.SetYamDescendente(vazio);
        jogo.SetYamAscendente(vazio);
        jogo.SetYamSeco(vazio);
        jogo.SetYamDesordem(vazio);
        goBloco.GetComponent<Bloco>().InicializarTabela();
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Round/Round").GetComponent<Text>().text = goBloco.GetComponent<Bloco>().RodadaAtual() + " of 52";

        AtualizaPontuacao(goBloco.GetComponent<Bloco>().GetTotalTabela().ToString());
        ShowTabuleiro();
        gameManager.GetComponent<GameManager>().SetJogo(jogo);
    }

    /// <summary>
    /// Resets per-turn state: clears the dice, restarts the throw counter, zeroes the combination
    /// values, empties controleCores, repositions buttons and panels and hides both hint hands.
    /// </summary>
    private void Setup()
    {

        Dice.Clear();
        ShowTabuleiro();
        tempoMoverDados = Time.time;
        tempoAtualizarPontuacao = Time.time;
        tempoMostrarHand = Time.time + tempoEsperaMostrarHand;
        lancamento = LANCAMENTO_PRIMEIRO;

        valorQuadra = 0;
        valorFullHand = 0;
        valorSequenciaMinima = 0;
        valorSequenciaMaxima = 0;
        valorYam = 0;
        pontosBonus = 0;

        bMostrarPontos = false;

        controleCores = string.Empty;
        MoveBotaoDado();
        HideRegistrarPontuacao();
        ShowPontuacaoTotal();
        AtualizaSomaDados();

        SetMusicBackground();

        bHabilitarTabelaSalvar = true;
        bHabilitarTabelaVoltar = true;

        SetHandLancarDados(false);
        SetHandRegistrarPontuacao(false);
        goSocarMesa.GetComponent<Animator>().SetTrigger("Idle");

    }

    /// <summary>
    /// Must run before BonusDisponivel uses scriptBloco; ContinuarRodada calls it again before
    /// registering a stored throw.
    /// </summary>
    private void Inicializar()
    {
        tfExcluir = new Vector3[6];

        // Each trash object is found by name; if one is missing, Find returns null and this line
        // throws.
        tfExcluir[0] = GameObject.Find("TrashRed").gameObject.transform.position;
        tfExcluir[1] = GameObject.Find("TrashGreen").gameObject.transform.position;
        tfExcluir[2] = GameObject.Find("TrashBlue").gameObject.transform.position;
        tfExcluir[3] = GameObject.Find("TrashYellow").gameObject.transform.position;
        tfExcluir[4] = GameObject.Find("TrashWhite").gameObject.transform.position;

        dadosSpawnPoint = GameObject.Find("DadosSpawnPoint");
        scriptBloco = goBloco.GetComponent<Bloco>();
        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        deslocarDireitaEsquerda = -1f;

        ShowRecorde();
    }

    /// <summary>
    /// Splits the round score into tens and units for the effect's digit fields: 47 gives "4" and
    /// "7", 8 gives an empty tens field and "8", and 123 gives "12" and "3".
    /// </summary>
    private void MostraPontos()
    {
        bMostrarPontos = false;
                
        CalculaPontosRodada();

        int totalPontos = GetPontosRodada();

        int dezena = totalPontos / 10;
        int unidade = totalPontos - (dezena  * 10);

        if (dezena > 0)
        {
            InstanciarTextoFxPontos(pontosJogada, TEXTO_PONTOS, dezena.ToString(), unidade.ToString());
        }
        else
        {
            InstanciarTextoFxPontos(pontosJogada, TEXTO_PONTOS, string.Empty, unidade.ToString());
        }

        ShowPontuacaoTotal();

    }

    /// <summary>
    /// The total panel slides in to -365 only when the stored total is above zero; the round label
    /// scales in 1.5 seconds later.
    /// </summary>
    public void ShowPontuacaoTotal()
    {
        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        if (jogo != null)
        {
            AtualizaPontuacao(jogo.GetPontosTotal().ToString());

            if (jogo.GetPontosTotal() > 0)
            {
                _PainelPontuacaoTotal(-365f);
                ShowTabelaButton();

                GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Round/Round").GetComponent<Text>().text = goBloco.GetComponent<Bloco>().RodadaAtual() + " of 52";
                StartCoroutine(DelayAction(1.5f, () => DisplayRound(true)));


            }
        }
    }

    /// <summary>
    /// Slides the total panel off to -1500 and shrinks the round label to zero.
    /// </summary>
    public void HidePontuacaoTotal()
    {
        _PainelPontuacaoTotal(-1500f);
        HideTabelaButton();
        DisplayRound(false);
    }

    /// <summary>
    /// Per-frame driver: waits for five settled dice, refreshes labels, and starts a delayed
    /// scoring pass when bMostrarPontos is set.
    /// </summary>
    void Update()
    {
        // Nothing is scored while dice roll or fewer than five exist; the register panel stays
        // hidden and the roll hint appears once its idle deadline passes.
        if (Dice.rolling || Dice.Count() < 5)
        {
			if (tempoMostrarHand < Time.time)
			{
				SetHandLancarDados (true);
			}

			HideRegistrarPontuacao();
            return;
        }

        // While the dice text contains "?", the table is shaken at most once every 3 seconds and
        // the button values are not refreshed.
        if (Dice.AsString().Contains("?"))
        {
            if (tempoMoverDados < Time.time)
            {
                MexerDadoInvalido();
                tempoMoverDados = Time.time + 3;
            }
        }
        else
        {
            AtualizaValorBotaoDados();

            // Refreshes the sum text and button positions at most once a second.
            if (tempoAtualizarPontuacao < Time.time)
            {
                AtualizaSomaDados();
                MoveBotaoDado();

                tempoAtualizarPontuacao = Time.time + 1;
            }
        }

        // Once the board's y position falls below 430, any remaining dice are cleared.
        if (tabuleiroPosicao.position.y < 430 && Dice.Count() > 0)
        {
            Dice.Clear();
        }

        // After 2 seconds the dice are checked again; if "?" remains, the table is shaken and
        // bMostrarPontos is set again 2 seconds later so Update retries; otherwise old effects are
        // removed and the points are shown.
        if (!Dice.rolling && Dice.Count() == 5 && bMostrarPontos)
        {
            bMostrarResultado = true;
            bMostrarPontos = false;
            AtualizaSomaDados();
            MoveBotaoDado();

            StartCoroutine(DelayAction(2f, () =>
            {
                AtualizaSomaDados();

                if (Dice.AsString().Contains("?"))
                {
                    HideRegistrarPontuacao();
                    MexerDadoInvalido();
                    tempoMoverDados = Time.time + 3;
                    StartCoroutine(DelayAction(2f, () => bMostrarPontos = true));
                }
                else
                {
                    DesabilitarEfeitoFx();
                    MostraPontos();
                }
            }));
        }
    }

    /// <summary>
    /// If the detected combination's cell in Bloco is no longer free, that combination and its
    /// bonus are dropped; pontosRodada keeps its value. With bEfeito, the combination's effect and
    /// sound play and the wait grows from 0.7 to 2.5 seconds; after it the register panel opens,
    /// and 17 seconds later its hint hand appears.
    /// </summary>
    public void BonusDisponivel(bool bEfeito)
    {
        float tempoEfeito = 0.7f;
        
        DesabilitarEfeitoFx();
        
        // Only the first nonzero combination is tested, which matches CalculaPontosRodada leaving
        // at most one nonzero.
        if (valorQuadra > 0 && !scriptBloco.quadraDisponivel())
        {
            valorQuadra = 0;
            pontosBonus = 0;
        }
        else if (valorFullHand > 0 && !scriptBloco.fullHandDisponivel())
        {
            valorFullHand = 0;
            pontosBonus = 0;
        }
        else if (valorSequenciaMinima > 0 && !scriptBloco.sequenciaMinimaDisponivel())
        {
            valorSequenciaMinima = 0;
            pontosBonus = 0;
        }
        else if (valorSequenciaMaxima > 0 && !scriptBloco.sequenciaMaximaDisponivel())
        {
            valorSequenciaMaxima = 0;
            pontosBonus = 0;
        }
        else if (valorYam > 0 && !scriptBloco.yamDisponivel())
        {
            valorYam = 0;
            pontosBonus = 0;
        }

        if (bEfeito)
        {

            if (valorQuadra > 0)
            {
                tempoEfeito = 2.5f;
                InstanciarTextoFx(quadraEfeito, TEXTO_QUADRA + " !!!", string.Empty);
                gameManager.GetComponent<GameManager>().PlaySound(4, 1);
            }
            else if (valorFullHand > 0)
            {
                tempoEfeito = 2.5f;
                InstanciarTextoFx(fullHandEfeito, "Full Hand !!!", string.Empty);
                gameManager.GetComponent<GameManager>().PlaySound(5, 1);
            }
            else if (valorSequenciaMinima > 0)
            {
                tempoEfeito = 2.5f;
                InstanciarTextoFx(sequenciaMinEfeito, TEXTO_SEQUENCIA, TEXTO_MINIMA + " !!!");
                gameManager.GetComponent<GameManager>().PlaySound(6, 1);
            }
            else if (valorSequenciaMaxima > 0)
            {
                tempoEfeito = 2.5f;
                InstanciarTextoFx(sequenciaMaxEfeito, TEXTO_SEQUENCIA, TEXTO_MAXIMA + " !!!");
                gameManager.GetComponent<GameManager>().PlaySound(7, 1);
            }
            else if (valorYam > 0)
            {
                tempoEfeito = 2.5f;
                InstanciarTextoFx(yamEfeito, TEXTO_YAM + " !!!", string.Empty);
                gameManager.GetComponent<GameManager>().PlaySound(8, 1);
            }
        }

        StartCoroutine(DelayAction(tempoEfeito, () =>
            {
				AtualizaSomaDados();
                ShowRegistrarPontuacao();
                SetHandLancarDados(false);
                StartCoroutine(DelayAction(17, () => { SetHandRegistrarPontuacao (true); }));
            }));
    }

    /// <summary>
    /// Slides the final panel to 0 and plays sound 11 twice, half a second apart.
    /// </summary>
    public void ShowPontuacaoFinal()
    {
       gameManager.GetComponent<GameManager>().PlaySound(11, 1);
        _PainelPontuacaoFinal(0f);

        StartCoroutine(DelayAction(0.5f, () =>
            {
                gameManager.GetComponent<GameManager>().PlaySound(11, 1);
            }));
    }

    /// <summary>
    /// For each colour, the button moves off to -1680 when Dice.Pontos reports 0 or all three
    /// throws are used; otherwise it moves to its slot only when its label is not "0", and stays
    /// where it is when the label reads "0". The labels come from AtualizaValorBotaoDados, so a
    /// fresh value shows up after the next refresh.
    /// </summary>
    private void MoveBotaoDado()
    {
        if ( (Dice.Pontos("red") == 0) || (lancamento > LANCAMENTO_TERCEIRO) )
        {
            MoverBotaoDado("Red", -1680);
        }
        else if (! GameObject.Find("TrashRed").GetComponentInChildren<Text>().text.Equals("0"))
        {
            MoverBotaoDado("Red", DADO_POSICAO_1);
        }

        if ((Dice.Pontos("green") == 0) || (lancamento > LANCAMENTO_TERCEIRO))
        {
            MoverBotaoDado("Green", -1680);
        }
        else if (! GameObject.Find("TrashGreen").GetComponentInChildren<Text>().text.Equals("0"))
        {
            MoverBotaoDado("Green", DADO_POSICAO_2);
        }

        if ((Dice.Pontos("blue") == 0) || (lancamento > LANCAMENTO_TERCEIRO))
        {
            MoverBotaoDado("Blue", -1680);
        }
        else if (!GameObject.Find("TrashBlue").GetComponentInChildren<Text>().text.Equals("0"))
        {
            MoverBotaoDado("Blue", DADO_POSICAO_3);
        }

        if ((Dice.Pontos("yellow") == 0) || (lancamento > LANCAMENTO_TERCEIRO))
        {
            MoverBotaoDado("Yellow", -1680);
        }
        else if (!GameObject.Find("TrashYellow").GetComponentInChildren<Text>().text.Equals("0"))
        {
            MoverBotaoDado("Yellow", DADO_POSICAO_4);
        }

        if ((Dice.Pontos("white") == 0) || (lancamento > LANCAMENTO_TERCEIRO))
        {
            MoverBotaoDado("White", -1680);
        }
        else if (!GameObject.Find("TrashWhite").GetComponentInChildren<Text>().text.Equals("0"))
        {
            MoverBotaoDado("White", DADO_POSICAO_5);
        }
    }

    /// <summary>
    /// Shows Dice.AsString, or the roll prompt when there are no dice; a "?" here also shakes the
    /// table, outside the tempoMoverDados throttle.
    /// </summary>
    private void AtualizaSomaDados()
    {
        if ( Dice.Count () > 0 )
        {
            GameObject.Find("txtSomaDosDados").GetComponentInChildren<Text>().text = Dice.AsString();

            if (Dice.AsString().Contains("?"))
            {
                MexerDadoInvalido();
            }
        }
        else
        {
            GameObject.Find("txtSomaDosDados").GetComponentInChildren<Text>().text = TEXTO_LANCA_DADOS;
        }
    }

    /// <summary>
    /// Writes the same score into two Text components of the final panel.
    /// </summary>
    public void SetPontuacaoFinal(string pts)
    {
        GameObject.Find("Fim/PontuacaoFinal").GetComponent<Text>().text = pts;
        GameObject.Find("Fim/PontuacaoFinal/Pontos").GetComponentInChildren<Text>().text = pts;
    }

    /// <summary>
    /// Button labels mirror each colour's points; MoveBotaoDado reads these labels back.
    /// </summary>
    private void AtualizaValorBotaoDados()
    {
        GameObject.Find("TrashRed").GetComponentInChildren<Text>().text = Dice.Pontos("red").ToString();
        GameObject.Find("TrashGreen").GetComponentInChildren<Text>().text = Dice.Pontos("green").ToString();
        GameObject.Find("TrashBlue").GetComponentInChildren<Text>().text = Dice.Pontos("blue").ToString();
        GameObject.Find("TrashYellow").GetComponentInChildren<Text>().text = Dice.Pontos("yellow").ToString();
        GameObject.Find("TrashWhite").GetComponentInChildren<Text>().text = Dice.Pontos("white").ToString();
    }

    /// <summary>
    /// Tests combinations in a fixed order: Yam (bonus 60), FullHand (30), minimal sequence (35),
    /// maximal sequence (40), Quadra (20). The first nonzero result wins and replaces the face sum.
    /// For example, if Yam returns 0 and FullHand returns 24, pontosRodada becomes 24 and
    /// pontosBonus 30, so GetPontosRodada gives 54. A face sum of 0 skips every test and leaves
    /// everything at zero.
    /// </summary>
    private void CalculaPontosRodada()
    {
        valorQuadra = 0;
        valorFullHand = 0;
        valorSequenciaMaxima = 0;
        valorSequenciaMinima = 0;
        valorYam = 0;

        pontosBonus = 0;
        pontosRodada = Dice.SomaDosPontos();

        if (pontosRodada > 0)
        {
            valorYam = Dice.Yam();
            if (valorYam > 0)
            {
                pontosBonus = 60;
                pontosRodada = valorYam;
            }
            else
            {
                valorFullHand = Dice.FullHand();
                if (valorFullHand > 0)
                {
                    pontosBonus = 30;
                    pontosRodada = valorFullHand;
                }
                else
                {
                    valorSequenciaMinima = Dice.SequenciaMinima ();
                    if (valorSequenciaMinima > 0)
                    {
                        pontosBonus = 35;
                        pontosRodada = valorSequenciaMinima;
                    }
                    else
                    {
                        valorSequenciaMaxima = Dice.SequenciaMaxima ();
                        if (valorSequenciaMaxima > 0)
                        {
                            pontosBonus = 40;
                            pontosRodada = valorSequenciaMaxima;
                        }
                        else
                        {
                            valorQuadra = Dice.Quadra ();
                            if (valorQuadra > 0)
                            {
                                pontosBonus = 20;
                                pontosRodada = valorQuadra;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs only while bMostrarResultado is set; half a second later it recomputes the score,
    /// writes "N pts" with the round text, clears the flag and slides the panel to 20.
    /// </summary>
    private void ShowRegistrarPontuacao()
    {
        if (bMostrarResultado)
        {
            SetPontoRegistrado(false);
            StartCoroutine(DelayAction(0.5f, () =>
                {
                    AtualizaSomaDados();
                    CalculaPontosRodada();
                    GameObject.Find("Pontos").GetComponent<Text>().text = (pontosRodada + pontosBonus).ToString() + " pts " + TEXTO_NA_RODADA;
                    bMostrarResultado = false;
                    _PainelRegistrarPontuacao(20f);
                }));
        }
    }

    private void ShowRecorde()
    {
        _PainelRecorde(458f);
    }

    /// <summary>
    /// Read by ShowTabela: true places the button at y -235, false moves it off to -800.
    /// </summary>
    public void SetTabelaBotaoVoltar(bool bValue)
    {
        bHabilitarTabelaVoltar = bValue;
    }

    public void SetTabelaBotaoConfirme(bool bValue)
    {
        bHabilitarTabelaSalvar = bValue;
    }

    /// <summary>
    /// The throw is saved only while Jogo holds no dice text, so a saved throw is never overwritten
    /// by a second call.
    /// </summary>
    public void RegistrarPontuacao()
    {
        jogo = gameManager.GetComponent<GameManager>().GetJogo();

        if (jogo.GetSomaDados().Equals(string.Empty))
        {
            CalculaPontosRodada();
            BonusDisponivel(false);

            string somaDados = Dice.AsString();
            // Keeps the text after the first ':' with length IndexOf('=') - 8; with ':' at index 7
            // and '=' at 20, it takes the 12 characters starting at index 8. If '=' is missing or
            // sits before index 8, the length is negative and Substring throws
            // ArgumentOutOfRangeException.
            somaDados = somaDados.Substring(somaDados.IndexOf(":") + 1, (somaDados.IndexOf("=")) - 8);

            jogo.SetSomaDados(somaDados);
            jogo.SetValorQuadra(valorQuadra);
            jogo.SetValorFullHand(valorFullHand);
            jogo.SetSequenciaMinima(valorSequenciaMinima);
            jogo.SetSequenciaMaxima(valorSequenciaMaxima);
            jogo.SetValorYam(valorYam);
            jogo.SetPontosRodada(pontosRodada);
            jogo.SetPontosBonus(pontosBonus);
            // The counter has already moved past the last throw, so after two throws lancamento is
            // 3 and 2 is stored.
            jogo.SetLancamento(lancamento - 1);

        }

        // Advances all four of Bloco's column sequences before the table opens.
        goBloco.GetComponent<Bloco>().ProximaDescendente();
        goBloco.GetComponent<Bloco>().ProximaAscendente();
        goBloco.GetComponent<Bloco>().ProximaDesordem();
        goBloco.GetComponent<Bloco>().ProximaSeco();
        ShowTabela();
    }

    /// <summary>
    /// Works only while throws remain. The label shows 6 - Count because the die being removed is
    /// still counted: with 5 dice on the table it reads 1, and the plural "s" is added for any
    /// other count. Deletion waits 0.2 seconds so the removal effect can play first.
    /// </summary>
    public void RemoverDado(string dadoNome)
    {
        SetHandLancarDados(false);
        SetEnableLancarDados(true);
        HideRegistrarPontuacao();

        if (lancamento <= LANCAMENTO_TERCEIRO)
        {
            int lancar = 6 - Dice.Count();
            GameObject.Find("txtSomaDosDados").GetComponent<Text>().text = TEXTO_LANCAR + " " + lancar.ToString() + " " + TEXTO_DADO + (lancar == 1 ? string.Empty : "s");
            

            if (Dice.Count () > 0)
            {
                controleCores = controleCores.Replace(dadoNome, string.Empty);
                Dice.EfeitoRemoverDado(dadoNome, efeitoRemoverDado);
                gameManager.GetComponent<GameManager>().PlaySound(3, 0.3f);
                StartCoroutine(DelayAction(0.2f, () => { Dice.Delete(dadoNome); MoveBotaoDado(); }));
            }
        }
    }

    /// <summary>
    /// Ignores the throw limit: deletes the die at once and rethrows the missing dice without
    /// advancing lancamento; with 4 dice left, 1 die is thrown.
    /// </summary>
    public void RemoverDadoIncondicional(string dadoNome)
    {
        SetHandLancarDados(false);
        SetEnableLancarDados(true);
        HideRegistrarPontuacao();
        
        controleCores = controleCores.Replace(dadoNome, string.Empty);

        Dice.Delete(dadoNome);
        MoveBotaoDado();

        bMostrarPontos = true;
        tempoMoverDados = Time.time + 5f;
        HidePontuacaoTotal();
        HideRegistrarPontuacao();
        JogarDados (5 - Dice.Count());
    }

    /// <summary>
    /// LancarDados checks this Button's enabled state, so clicks do nothing until RemoverDado,
    /// RemoverDadoIncondicional or IniciarRodada enables it again.
    /// </summary>
    public void SetEnableLancarDados(bool bValue)
    {
        GameObject.Find("SomaDosDados").GetComponent<Button>().enabled = bValue;
    }

    /// <summary>
    /// Throws whenever fewer than five dice exist, even after the third throw; only the
    /// throw-number effect and sound are limited to the first three, and lancamento is incremented
    /// in every case.
    /// </summary>
    public void LancarDados()
    {
        SetHandLancarDados(false);
        if (GameObject.Find("SomaDosDados").GetComponent<Button>().enabled) 
        {
            SetEnableLancarDados(false);
            HideBotaoVoltarJogarDados();
            HideRecorde();

            if (Dice.Count() < 5)
            {
                if (lancamento <= LANCAMENTO_TERCEIRO)
                {
                    InstanciarTextoFxLancamento(efeitoTextoLancamento, TEXTO_LANCAMENTO, lancamento);
                    gameManager.GetComponent<GameManager>().PlaySound(4, 1);
                }
                bMostrarPontos = true;
                tempoMoverDados = Time.time + 5f;
                HidePontuacaoTotal();
                HideRegistrarPontuacao();

                lancamento++;
                // The 2.2-second wait lets the throw-number effect play; the number of missing
                // dice is counted when the wait ends.
                StartCoroutine(DelayAction(2.2f, () => JogarDados(5 - Dice.Count())));
            }
        }
    }

    public void InstanciarHand(Transform tr)
    {
    }

    /// <summary>
    /// The prefab needs at least two Text children, the first for the title and the second for the
    /// subtitle; with fewer, indexing throws IndexOutOfRangeException.
    /// </summary>
    public void InstanciarTextoFx(GameObject goEfeito, string texto, string texto2)
    {
        HidePontuacaoTotal();

        GameObject go = (GameObject)Instantiate(goEfeito, Vector3.zero, Quaternion.identity);
        if (go != null)
        {
            Text[] textos = go.GetComponentsInChildren<Text>();
            textos[0].text = texto;
            textos[1].text = texto2;
        } 
    }

    /// <summary>
    /// The prefab needs three Text children; scheduling BonusDisponivel 4.5 seconds later links the
    /// points display to the combination step.
    /// </summary>
    public void InstanciarTextoFxPontos(GameObject goEfeito, string texto, string dezena, string unidade)
    {
        GameObject go = (GameObject)Instantiate(goEfeito, Vector3.zero, Quaternion.identity);
        if (go != null)
        {
            Text[] textos = go.GetComponentsInChildren<Text>();
            textos[0].text = texto;
            textos[1].text = dezena;
            textos[2].text = unidade;
           
            StartCoroutine(DelayAction(4.5f, () =>
                {
                    BonusDisponivel(true);
                }));
        }
    }

    /// <summary>
    /// Old effects are destroyed first so throw labels do not pile up; the lancamento parameter
    /// hides the field of the same name.
    /// </summary>
    public void InstanciarTextoFxLancamento(GameObject goEfeito, string texto, int lancamento)
    {
        DesabilitarEfeitoFx();

        GameObject go = (GameObject)Instantiate(goEfeito, Vector3.zero, Quaternion.identity);
        if (go != null)
        {
            go.GetComponentsInChildren<Text>()[0].text =texto;
            go.GetComponentsInChildren<Text>()[1].text = lancamento.ToString();
        }
    }

    /// <summary>
    /// Starts a fresh turn with the roll button enabled and the back button shown.
    /// </summary>
    public void IniciarRodada()
    {
        SetEnableLancarDados(true);
        ShowBotaoVoltarJogarDados();
        Setup();
    }

    /// <summary>
    /// While Bloco still has a free cell, either starts a fresh turn when Jogo holds no throw, or
    /// registers the stored throw again and reopens the table with both buttons; with no free cell
    /// it starts a new game. The score labels are refreshed in every case.
    /// </summary>
    public void ContinuarRodada()
    {
        jogo = gameManager.GetComponent<GameManager>().GetJogo();
        if (goBloco.GetComponent<Bloco>().isCelulaDiponivel())
        {
            if (jogo.GetSomaDados().Equals(string.Empty))
            {
                Setup();
            }
            else
            {
                HideBotaoVoltarJogarDados();
                Inicializar();
                RegistrarPontuacao();
                bHabilitarTabelaSalvar = true;
                bHabilitarTabelaVoltar = true;
                ShowTabela();
            }
        }
        else
        {
            NewGame();
        }
        goBloco.GetComponent<Bloco>().AtualizaPontuacaoAtual();
        AtualizaPontuacao(goBloco.GetComponent<Bloco>().GetTotalTabela().ToString());
    }

    public void HideRegistrarPontuacao() 
    {
        SetHandRegistrarPontuacao(false);
        _PainelRegistrarPontuacao(1100f);
    }

    public void HideRecorde()
    {
        _PainelRecorde(1000f);
    }

    /// <summary>
    /// Spawns qt dice at 0.6-second steps (i / 2 * 1.2 gives 0, 0.6, 1.2, ...), each at a random
    /// offset of ±6 in x, ±1 in y and -4 to 2 in z from the spawn point. A qt of zero or less
    /// throws nothing but still arms the scoring flags.
    /// </summary>
    public void JogarDados(int qt)
    {
        string cor = "red";
        tempoMoverDados = Time.time + 6f;
        bMostrarPontos = true;
        bMostrarResultado = true;
        HideRegistrarPontuacao();

        for (int i = 0; i < qt; i++)
        {
            StartCoroutine(DelayAction(i / 2f * 1.2f, () =>
            {
                Vector3 posicao = new Vector3(dadosSpawnPoint.transform.position.x + UnityEngine.Random.Range(-6f, 6f), dadosSpawnPoint.transform.position.y + UnityEngine.Random.Range(-1f, 1f), dadosSpawnPoint.transform.position.z + UnityEngine.Random.Range(-4f, 2f));
                // Each callback picks its colour when it runs, so the shared cor variable holds
                // the right value for that die's label and prefab name.
                cor = GetColor();
                GameObject.Find("txtSomaDosDados").GetComponentInChildren<Text>().text = TEXTO_DADO + " " + CorIdioma(cor) + " " + TEXTO_LANCADO;
                Dice.EfeitoCriarDado(posicao, "CriarDados");
                Dice.Roll("1d6", "d6-" + cor + jogo.GetTexturaDado(), posicao, Force(dadosSpawnPoint), cor);
                gameManager.GetComponent<GameManager>().PlaySound(9, 0.3f);

            }));
        }
    }

    /// <summary>
    /// Starts both table animations, then after half a second nudges the dice through Dice.Mexer
    /// and shakes the board for 0.8 seconds.
    /// </summary>
    public void MexerDadoInvalido()
    {
        GameObject.Find("Tabuleiro/Mesa/SocarMesa/BalancarMesa").GetComponent<Animator>().SetTrigger("Fist");
        goSocarMesa.GetComponent<Animator>().SetTrigger("Socar");
        StartCoroutine(DelayAction(0.5f, () =>
        {
            gameManager.GetComponent<GameManager>().PlaySound(10, 0.8f);
            Dice.Mexer();
            gameManager.GetComponent<GameManager>().PlaySound(10, 0.8f);
            iTween.ShakePosition(GameObject.Find("Tabuleiro").gameObject, Vector3.one, 0.8f);
        }));
    }

    /// <summary>
    /// Moves the named object in local space to x, keeping its y and z, over 2 seconds.
    /// </summary>
    private void MoverMarcarPonto(string nome, float x, float speed)
    {
        Transform tf = GameObject.Find(nome).gameObject.transform;
        iTween.MoveTo(GameObject.Find(nome), iTween.Hash(
            "position", new Vector3(x, tf.localPosition.y, tf.localPosition.z),
            "islocal", true,
            "time", 2));
    }

    public void AtualizaPontuacao(string pontos)
    {
        GameObject.Find("PontuacaoTotal/PontosTotal").GetComponent<Text>().text = pontos;
    }

    /// <summary>
    /// Recomputes on every call, so the result follows the dice as they are now; it includes the
    /// bonus.
    /// </summary>
    public int GetPontosRodada()
    {
        CalculaPontosRodada();

        return (pontosRodada + pontosBonus);
    }

    public int GetPontosBonus()
    {
        return (pontosBonus);
    }

    public void ShowHelpTabela()
    {
        _PainelHelpTabela(0f);
    }

    /// <summary>
    /// Slides the help panel off to the side given by deslocarDireitaEsquerda, then flips that side
    /// for the next call.
    /// </summary>
    public void HideHelpTabela()
    {
        _PainelHelpTabela(deslocarDireitaEsquerda * 1000f);
        deslocarDireitaEsquerda *= -1f;
    }

    /// <summary>
    /// Hides the main view, places Confirm and BackButton from the two enable flags (BackButton
    /// reuses Confirm's x), refreshes Bloco's score and slides the table in.
    /// </summary>
    public void ShowTabela()
    {
        SetHandRegistrarPontuacao(false);
        EsconderTudo(1100f);
        float posicaoX = GameObject.Find("Tabela/Confirm").transform.localPosition.x;
        if (bHabilitarTabelaSalvar)
        {
            GameObject.Find("Tabela/Confirm").transform.localPosition = new Vector3(posicaoX,-235f, 0f);
        }
        else
        {
            GameObject.Find("Tabela/Confirm").transform.localPosition = new Vector3(posicaoX, -800f, 0f);
        }

        if (bHabilitarTabelaVoltar)
        {
            GameObject.Find("Tabela/BackButton").transform.localPosition = new Vector3(posicaoX, -235f, 0f);
        }
        else
        {
            GameObject.Find("Tabela/BackButton").transform.localPosition = new Vector3(posicaoX, -800f, 0f);
        }

        goBloco.GetComponent<Bloco>().AtualizaPontuacaoAtual();
        _PainelTabela(0f);
    }

    /// <summary>
    /// Slides the table off to the current side, flips that side and brings the main view back.
    /// </summary>
    public void HideTabela()
    {
        SetHandRegistrarPontuacao(false);
        _PainelTabela(deslocarDireitaEsquerda * 1500f);
        deslocarDireitaEsquerda *= -1f;
        EsconderTudo(0f);
    }

    public void SetPontoRegistrado(bool bValue)
    {
        bPontosRegistrado = bValue;
    }

    public bool GetPontoRegistrado()
    {
        return bPontosRegistrado;
    }

    /// <summary>
    /// Reads the cached jogo field, so the field must be refreshed before this runs; SetIdioma
    /// fetches jogo first.
    /// </summary>
    public void SetMusicBackground()
    {
        GameObject.Find("Canvas/Jogar/SettingsWindow").GetComponent<AudioSource>().enabled = jogo.isMusicOn();
    }

    /// <summary>
    /// Destroys every object tagged EfeitoFx; the catch absorbs the UnityException that
    /// FindGameObjectsWithTag throws when the tag is not defined.
    /// </summary>
    public void DesabilitarEfeitoFx()
    {
        try
        {
            GameObject[] efeitoFxFeitos = GameObject.FindGameObjectsWithTag("EfeitoFx");

            foreach (GameObject efeitoFxFeito in efeitoFxFeitos)
            {
                Destroy(efeitoFxFeito);
            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Any call restarts the idle deadline, so Update shows the hint only after 13 seconds with no
    /// call.
    /// </summary>
    private void SetHandLancarDados(bool value)
    {
		tempoMostrarHand = Time.time + tempoEsperaMostrarHand;
		GameObject.Find ("Canvas/Jogar/SettingsWindow/Jogar/EsconderTudo/SomaDosDados").transform.Find ("Hand").gameObject.SetActive (value);
    }

    private void SetHandRegistrarPontuacao(bool value)
    {
        GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Resultado/Registrar").transform.Find("Hand").gameObject.SetActive(value);
    }

    /// <summary>
    /// Scales the round label to full size or to zero over 2 seconds.
    /// </summary>
    public void DisplayRound (bool mostrar)
    {
        Vector3 tamanho = Vector3.zero;
        if (mostrar)
            tamanho = Vector3.one;
           
        iTween.ScaleTo(GameObject.Find("Canvas/Jogar/SettingsWindow/Jogar/Round").gameObject, iTween.Hash(
            "scale", tamanho,
            "islocal", true,
            "time", 2));

    }

}
