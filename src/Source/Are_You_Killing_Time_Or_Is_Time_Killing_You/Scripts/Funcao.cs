/*
 * Provides a MonoBehaviour base with shared UI text, scene-object tweening and a few small
 * helpers, with the text and movement helpers protected for derived classes. Text fields start as
 * English defaults, and SetLanguage overwrites them from a line-based key=value text resource;
 * GetRegras and CorIdioma then read the loaded values. Each panel helper finds an object by name,
 * keeps two axes of its current local position and tweens the third to a given value over two
 * seconds with iTween. The public Show and Hide methods call those helpers with fixed coordinates.
 * GetColor hands out distinct color names by recording them in controleCores.
 */
using System;
using System.Collections;
using UnityEngine;

public class Funcao : MonoBehaviour
{
    /// <summary>
    /// Five fixed coordinates in ascending order, spaced 113 to 126 units apart.
    /// </summary>
    public const float DADO_POSICAO_1 = -223f;

    public const float DADO_POSICAO_2 = -97f;

    public const float DADO_POSICAO_3 = 20f;

    public const float DADO_POSICAO_4 = 133f;

    public const float DADO_POSICAO_5 = 249f;

    /// <summary>
    /// Accumulates the color names that GetColor has handed out, joined without separators (for
    /// example "redgreen"). GetColor tests it only with Contains, so clearing it makes the sequence
    /// start again at red. HideInInspector keeps it out of the Inspector, but the field stays
    /// public and serializable.
    /// </summary>
    [HideInInspector]
    public string controleCores;

    public GameObject gameManager;

    /// <summary>
    /// Each text field below starts with an English default. SetLanguage overwrites a field only
    /// when its key appears with non-empty text, so any key missing from a language file keeps the
    /// value set last, which may come from an earlier language.
    /// </summary>
    protected string BOTAO_NOVO_JOGO = "New Game";

    protected string BOTAO_CARREGAR_JOGO = "Load";

    protected string BOTAO_SAIR = "Quit";

    protected string BOTAO_OPCAO = "Options";

    protected string BOTAO_REGRAS = "Rules";

    protected string BOTAO_CLASSIFICACAO = "High Score";

    protected string COR_BRANCO = "White";

    protected string COR_VERMELHO = "Red";

    protected string COR_VERDE = "Green";

    protected string COR_AMARELO = "Yellow";

    protected string COR_AZUL = "Blue";

    protected string TEXTO_DADO = "Dice";

    protected string TEXTO_LANCAR = "Launch";

    protected string TEXTO_TABELA = "Table";

    protected string TEXTO_RULES = "Rules";

    protected string TEXTO_AJUDA = "Help";

    protected string TEXTO_SOMA = "Sum";

    protected string TEXTO_LANCADO = "Launched";

    protected string TEXTO_LANCAMENTO = "Launch";

    protected string TEXTO_LANCA_DADOS = "LAUNCH DICES";

    protected string TEXTO_MEU_RECORDE = "My Record";

    protected string TEXTO_NA_RODADA = "in Round";

    protected string TEXTO_SEQUENCIA = "Sequence";

    protected string TEXTO_MINIMA = "Minimum";

    protected string TEXTO_MAXIMA = "Maximum";

    protected string TEXTO_QUADRA = "4 of a Kind";

    protected string TEXTO_YAM = "Yahtzee";

    protected string TEXTO_PONTOS = "Points";

    protected string TEXTO_CLASSIFICACAO = "High Score";

    protected string TEXTO_REGISTRAR = "Register";

    protected string TEXTO_SUPERIOR_ESQUERDO = "Left";

    protected string TEXTO_INFERIOR_DIREITO = "Right";

    protected string TEXTO_PONTUACAO_TOTAL = "Score";

    protected string TEXTO_REALMENTE_QUER_SAIR = "Do you really want to quit";

    protected string TEXTO_RODADA = "Round";

    protected string TEXTO_BONUS = "Bonus";

    protected string TEXTO_DE = "of";

    protected string TEXTO_MUSIC = "Music";

    protected string TEXTO_SOUNDS = "Sounds";

    protected string TEXTO_SAVE = "Save";

    protected string TEXTO_LANGUAGE = "Language";

    protected string TEXTO_NAME = "Name";

    protected string TEXTO_PLAYER = "Player";

    protected string TEXTO_PONTUACAO_FINAL = "Final Score";

    protected string TEXTO_CONFIRME_NOVO_JG = "Confirm New Game ?";

    /// <summary>
    /// The thirteen rule fragments start empty and are filled only by SetLanguage, so GetRegras
    /// returns an empty string until a language file that defines them has been loaded.
    /// </summary>
    protected string TEXTO_REGRAS01 = string.Empty;

    protected string TEXTO_REGRAS02 = string.Empty;

    protected string TEXTO_REGRAS03 = string.Empty;

    protected string TEXTO_REGRAS04 = string.Empty;

    protected string TEXTO_REGRAS05 = string.Empty;

    protected string TEXTO_REGRAS06 = string.Empty;

    protected string TEXTO_REGRAS07 = string.Empty;

    protected string TEXTO_REGRAS08 = string.Empty;

    protected string TEXTO_REGRAS09 = string.Empty;

    protected string TEXTO_REGRAS10 = string.Empty;

    protected string TEXTO_REGRAS11 = string.Empty;

    protected string TEXTO_REGRAS12 = string.Empty;

    protected string TEXTO_REGRAS13 = string.Empty;

    /// <summary>
    /// Starts an iTween move of go to pos in its parent's space ("islocal" true), lasting two
    /// seconds. The call returns at once and the tween runs over later frames.
    /// </summary>
    protected void MoveObjeto (GameObject go, Vector3 pos)
    {
        iTween.MoveTo (go, iTween.Hash (new object[] {
                    "position",
                    pos,
                    "islocal",
                    true,
                    "time",
                    2
        }));
    }

    /// <summary>
    /// Works like MoveObjeto but tweens local scale: the vector passed as pos is the target scale,
    /// reached over two seconds.
    /// </summary>
    protected void ScaleObjeto (GameObject go, Vector3 pos)
    {
        iTween.ScaleTo (go, iTween.Hash (new object[] {
                    "scale",
                    pos,
                    "islocal",
                    true,
                    "time",
                    2
        }));
    }

    /// <summary>
    /// Slides the object named Tabela to local x while keeping its current y and z. GameObject.Find
    /// returns only active objects, so if Tabela is missing or inactive, the .gameObject access
    /// throws NullReferenceException. The panel helpers below follow the same pattern, each on one
    /// axis.
    /// </summary>
    protected void _PainelTabela (float x)
    {
        Transform transform = GameObject.Find ("Tabela").gameObject.transform;
        MoveObjeto (GameObject.Find ("Tabela"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    /// <summary>
    /// Follows the same pattern as _PainelTabela but on the y axis for the Resultado object; x and
    /// z are read from its current local position before the tween starts.
    /// </summary>
    protected void _PainelRegistrarPontuacao (float y)
    {
        Transform transform = GameObject.Find ("Resultado").gameObject.transform;
        MoveObjeto (GameObject.Find ("Resultado"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    protected void _PainelRecorde (float y)
    {
        Transform transform = GameObject.Find ("Recorde").gameObject.transform;
        MoveObjeto (GameObject.Find ("Recorde"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    protected void _PainelPontuacaoFinal (float y)
    {
        Transform transform = GameObject.Find ("Fim").gameObject.transform;
        MoveObjeto (GameObject.Find ("Fim"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    protected void _PainelPontuacaoTotal (float x)
    {
        Transform transform = GameObject.Find ("PontuacaoTotal").gameObject.transform;
        MoveObjeto (GameObject.Find ("PontuacaoTotal"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    protected void EsconderTudo (float x)
    {
        Transform transform = GameObject.Find ("EsconderTudo").gameObject.transform;
        MoveObjeto (GameObject.Find ("EsconderTudo"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    protected void _MoverTabelaButton (float x)
    {
        Transform transform = GameObject.Find ("TabelaButton").gameObject.transform;
        MoveObjeto (GameObject.Find ("TabelaButton"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    /// <summary>
    /// Moves the object named "Trash" plus nome along x, so for nome "3" it looks up "Trash3". Both
    /// Find calls build the same name and resolve to the same object.
    /// </summary>
    protected void MoverBotaoDado (string nome, float x)
    {
        Transform transform = GameObject.Find ("Trash" + nome).gameObject.transform;
        MoveObjeto (GameObject.Find ("Trash" + nome), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    protected void _PainelSair (float y)
    {
        Transform transform = GameObject.Find ("Quit").gameObject.transform;
        MoveObjeto (GameObject.Find ("Quit"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    protected void _PainelConfirmeNovoJogo (float y)
    {
        Transform transform = GameObject.Find ("ConfirmeNovoJogo").gameObject.transform;
        MoveObjeto (GameObject.Find ("ConfirmeNovoJogo"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    protected void _Tabuleiro (float y)
    {
        Transform transform = GameObject.Find ("Tabuleiro").gameObject.transform;
        MoveObjeto (GameObject.Find ("Tabuleiro"), new Vector3 (transform.localPosition.x, y, transform.localPosition.z));
    }

    /// <summary>
    /// The name contains a slash, so GameObject.Find treats it as a hierarchy path and looks for a
    /// BackButton child under an object named Button.
    /// </summary>
    protected void _BotaoVoltarJogarDados (float x)
    {
        Transform transform = GameObject.Find ("Button/BackButton").gameObject.transform;
        MoveObjeto (GameObject.Find ("Button/BackButton"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    protected void _BotaoSairJogarDados (float x)
    {
        Transform transform = GameObject.Find ("Button/QuitButton").gameObject.transform;
        MoveObjeto (GameObject.Find ("Button/QuitButton"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    protected void _PainelHelpTabela (float x)
    {
        Transform transform = GameObject.Find ("HelpTabela").gameObject.transform;
        MoveObjeto (GameObject.Find ("HelpTabela"), new Vector3 (x, transform.localPosition.y, transform.localPosition.z));
    }

    /// <summary>
    /// Application.Quit has no effect inside the Unity editor; it ends a built player.
    /// </summary>
    public void EncerrarJogo ()
    {
        Application.Quit ();
    }

    /// <summary>
    /// Coroutine that waits dtime seconds of scaled game time and then runs callback once. It does
    /// nothing unless passed to StartCoroutine, and while Time.timeScale is zero the wait does not
    /// advance.
    /// </summary>
    public IEnumerator DelayAction (float dtime, Action callback)
    {
        yield return new WaitForSeconds (dtime);
        callback ();
    }

    public Vector3 Force (GameObject spawn)
    {
        // Builds a random point b with x in [2, 12], y in [2, 22] and z in [-17, -2]. Lerp with t
        // = 1 returns b itself, so the spawn position does not affect the result.
        Vector3 b = Vector3.zero + new Vector3 (UnityEngine.Random.value * 10f + 2f, UnityEngine.Random.value * 20f + 2f, UnityEngine.Random.value * -15f - 2f);
        // Normalizes b and scales it by a random factor in [-14, -10], whose negative sign flips
        // the direction. With every Random.value at 0.5, b = (7, 12, -9.5) has length about 16.83,
        // and multiplying by -12 gives about (-4.99, -8.56, 6.77).
        return Vector3.Lerp (spawn.transform.position, b, 1f).normalized * (UnityEngine.Random.value * -4f - 10f);
    }

    public string GetColor ()
    {
        // Returns the first of red, green, blue, yellow and white not yet found in controleCores
        // and records it there. For example, with "redgreen" stored it returns "blue" and stores
        // "redgreenblue". Once all five are recorded, it returns "red" without changing
        // controleCores.
        if (!this.controleCores.Contains ("red")) {
            this.controleCores += "red";
            return "red";
        } else if (!this.controleCores.Contains ("green")) {
            this.controleCores += "green";
            return "green";
        } else if (!this.controleCores.Contains ("blue")) {
            this.controleCores += "blue";
            return "blue";
        } else if (!this.controleCores.Contains ("yellow")) {
            this.controleCores += "yellow";
            return "yellow";
        } else if (!this.controleCores.Contains ("white")) {
            this.controleCores += "white";
            return "white";
        }
        return "red";
    }

    /// <summary>
    /// Maps a lowercase color name from GetColor to its loaded label. The match is exact and
    /// case-sensitive, so "Red" or any unknown name returns an empty string.
    /// </summary>
    public string CorIdioma (string cor)
    {
        if (cor.Equals ("red")) {
            return this.COR_VERMELHO;
        }
        if (cor.Equals ("green")) {
            return this.COR_VERDE;
        }
        if (cor.Equals ("blue")) {
            return this.COR_AZUL;
        }
        if (cor.Equals ("yellow")) {
            return this.COR_AMARELO;
        }
        if (cor.Equals ("white")) {
            return this.COR_BRANCO;
        }
        return string.Empty;
    }

    /// <summary>
    /// Show and Hide pairs pass fixed local coordinates to the panel helpers: here x 470 shows the
    /// table button and x 1000 moves it away. Hiding only moves objects, so they stay active and
    /// GameObject.Find still locates them for the next Show.
    /// </summary>
    public void ShowTabelaButton ()
    {
        this._MoverTabelaButton (470f);
    }

    public void HideTabelaButton ()
    {
        this._MoverTabelaButton (1000f);
    }

    public void ShowSair ()
    {
        this._PainelSair (0f);
    }

    public void HideSair ()
    {
        this._PainelSair (-1000f);
    }

    public void ShowConfirmeNovoJovo ()
    {
        this._PainelConfirmeNovoJogo (-87f);
    }

    public void HideConfirmeNovoJovo ()
    {
        this._PainelConfirmeNovoJogo (1000f);
    }

    /// <summary>
    /// The back button hides at x -2000 and shows at x -466. The quit button below hides instead at
    /// positive x 1000 and shows at x -200.
    /// </summary>
    public void HideBotaoVoltarJogarDados ()
    {
        this._BotaoVoltarJogarDados (-2000f);
    }

    public void ShowBotaoVoltarJogarDados ()
    {
        this._BotaoVoltarJogarDados (-466f);
    }

    public void HideBotaoSairJogarDados ()
    {
        this._BotaoSairJogarDados (1000f);
    }

    public void ShowBotaoSairJogarDados ()
    {
        this._BotaoSairJogarDados (-200f);
    }

    public void HidePontuacaoFinal ()
    {
        this._PainelPontuacaoFinal (1860f);
    }

    /// <summary>
    /// ShowTabuleiro and HideTabuleiro both leave Tabuleiro's x and z as they are and differ only
    /// in y, 517 against 200, a slide of 317 units.
    /// </summary>
    public void ShowTabuleiro ()
    {
        this._Tabuleiro (517f);
    }

    public void HideTabuleiro ()
    {
        this._Tabuleiro (200f);
    }

    public string GetRegras ()
    {
        // Concatenates the thirteen rule fragments in numeric order with no separator, so any
        // spacing between them must be part of the values. Each value comes from a single line of
        // the language file, so none can contain '\n'.
        return this.TEXTO_REGRAS01 + this.TEXTO_REGRAS02 + this.TEXTO_REGRAS03 + this.TEXTO_REGRAS04 + this.TEXTO_REGRAS05 + this.TEXTO_REGRAS06 + this.TEXTO_REGRAS07 + this.TEXTO_REGRAS08 + this.TEXTO_REGRAS09 + this.TEXTO_REGRAS10 + this.TEXTO_REGRAS11 + this.TEXTO_REGRAS12 + this.TEXTO_REGRAS13;
    }

    public string[] GetCountry ()
    {
        // Loads the text resource Language/COUNTRY and returns one element per line. A trailing
        // newline in the file produces a final empty element, and if the resource is absent,
        // Resources.Load returns null and ToString throws.
        return Resources.Load ("Language/COUNTRY").ToString ().Split (new char[] {
                    '\n'
        });
    }

    /// <summary>
    /// Returns the text after the first '=' in str2 when str2 contains str1 anywhere, otherwise an
    /// empty string; for key "TEXTO_DE" and line "TEXTO_DE=of" it gives "of". Text after a second
    /// '=' is dropped, and a line that contains the key but no '=' makes array[1] throw
    /// IndexOutOfRangeException.
    /// </summary>
    private string PesquisaString (string str1, string str2)
    {
        string result = string.Empty;
        if (str2.Contains (str1)) {
            string[] array = str2.Split (new char[] {
                        '='
            });
            result = array [1];
        }
        return result;
    }

    public void SetLanguage (string lng)
    {
        // Loads "Language/" plus the uppercased code, so "en" reads Language/EN, and splits the
        // text into lines on '\n' only. With CRLF line endings, every value keeps a trailing '\r'.
        // An absent resource makes Resources.Load return null and the ToString call throw.
        string[] array = Resources.Load ("Language/" + lng.ToUpper ()).ToString ().Split (new char[] {
                    '\n'
        });
        // Each line is tested against the keys in this fixed order, and only the first key found
        // anywhere in the line, including its text, is assigned. A new key that contains an
        // existing key as a substring must be placed above that key, or the shorter key would take
        // the new key's lines. A key line with empty text counts as not found and leaves its field
        // unchanged.
        for (int i = 0; i < array.Length; i++) {
            if (!this.PesquisaString ("BOTAO_NOVO_JOGO", array [i]).Equals (string.Empty)) {
                this.BOTAO_NOVO_JOGO = this.PesquisaString ("BOTAO_NOVO_JOGO", array [i]);
            } else if (!this.PesquisaString ("BOTAO_CARREGAR_JOGO", array [i]).Equals (string.Empty)) {
                this.BOTAO_CARREGAR_JOGO = this.PesquisaString ("BOTAO_CARREGAR_JOGO", array [i]);
            } else if (!this.PesquisaString ("BOTAO_SAIR", array [i]).Equals (string.Empty)) {
                this.BOTAO_SAIR = this.PesquisaString ("BOTAO_SAIR", array [i]);
            } else if (!this.PesquisaString ("BOTAO_OPCAO", array [i]).Equals (string.Empty)) {
                this.BOTAO_OPCAO = this.PesquisaString ("BOTAO_OPCAO", array [i]);
            } else if (!this.PesquisaString ("BOTAO_REGRAS", array [i]).Equals (string.Empty)) {
                this.BOTAO_REGRAS = this.PesquisaString ("BOTAO_REGRAS", array [i]);
            } else if (!this.PesquisaString ("BOTAO_CLASSIFICACAO", array [i]).Equals (string.Empty)) {
                this.BOTAO_CLASSIFICACAO = this.PesquisaString ("BOTAO_CLASSIFICACAO", array [i]);
            } else if (!this.PesquisaString ("COR_BRANCO", array [i]).Equals (string.Empty)) {
                this.COR_BRANCO = this.PesquisaString ("COR_BRANCO", array [i]);
            } else if (!this.PesquisaString ("COR_VERMELHO", array [i]).Equals (string.Empty)) {
                this.COR_VERMELHO = this.PesquisaString ("COR_VERMELHO", array [i]);
            } else if (!this.PesquisaString ("COR_VERDE", array [i]).Equals (string.Empty)) {
                this.COR_VERDE = this.PesquisaString ("COR_VERDE", array [i]);
            } else if (!this.PesquisaString ("COR_AMARELO", array [i]).Equals (string.Empty)) {
                this.COR_AMARELO = this.PesquisaString ("COR_AMARELO", array [i]);
            } else if (!this.PesquisaString ("COR_AZUL", array [i]).Equals (string.Empty)) {
                this.COR_AZUL = this.PesquisaString ("COR_AZUL", array [i]);
            } else if (!this.PesquisaString ("TEXTO_DADO", array [i]).Equals (string.Empty)) {
                this.TEXTO_DADO = this.PesquisaString ("TEXTO_DADO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_LANCAR", array [i]).Equals (string.Empty)) {
                this.TEXTO_LANCAR = this.PesquisaString ("TEXTO_LANCAR", array [i]);
            } else if (!this.PesquisaString ("TEXTO_TABELA", array [i]).Equals (string.Empty)) {
                this.TEXTO_TABELA = this.PesquisaString ("TEXTO_TABELA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_RULES", array [i]).Equals (string.Empty)) {
                this.TEXTO_RULES = this.PesquisaString ("TEXTO_RULES", array [i]);
            } else if (!this.PesquisaString ("TEXTO_AJUDA", array [i]).Equals (string.Empty)) {
                this.TEXTO_AJUDA = this.PesquisaString ("TEXTO_AJUDA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_SOMA", array [i]).Equals (string.Empty)) {
                this.TEXTO_SOMA = this.PesquisaString ("TEXTO_SOMA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_LANCADO", array [i]).Equals (string.Empty)) {
                this.TEXTO_LANCADO = this.PesquisaString ("TEXTO_LANCADO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_LANCAMENTO", array [i]).Equals (string.Empty)) {
                this.TEXTO_LANCAMENTO = this.PesquisaString ("TEXTO_LANCAMENTO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_LANCA_DADOS", array [i]).Equals (string.Empty)) {
                this.TEXTO_LANCA_DADOS = this.PesquisaString ("TEXTO_LANCA_DADOS", array [i]);
            } else if (!this.PesquisaString ("TEXTO_MEU_RECORDE", array [i]).Equals (string.Empty)) {
                this.TEXTO_MEU_RECORDE = this.PesquisaString ("TEXTO_MEU_RECORDE", array [i]);
            } else if (!this.PesquisaString ("TEXTO_NA_RODADA", array [i]).Equals (string.Empty)) {
                this.TEXTO_NA_RODADA = this.PesquisaString ("TEXTO_NA_RODADA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_SEQUENCIA", array [i]).Equals (string.Empty)) {
                this.TEXTO_SEQUENCIA = this.PesquisaString ("TEXTO_SEQUENCIA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_MINIMA", array [i]).Equals (string.Empty)) {
                this.TEXTO_MINIMA = this.PesquisaString ("TEXTO_MINIMA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_MAXIMA", array [i]).Equals (string.Empty)) {
                this.TEXTO_MAXIMA = this.PesquisaString ("TEXTO_MAXIMA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_QUADRA", array [i]).Equals (string.Empty)) {
                this.TEXTO_QUADRA = this.PesquisaString ("TEXTO_QUADRA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_YAM", array [i]).Equals (string.Empty)) {
                this.TEXTO_YAM = this.PesquisaString ("TEXTO_YAM", array [i]);
            } else if (!this.PesquisaString ("TEXTO_PONTOS", array [i]).Equals (string.Empty)) {
                this.TEXTO_PONTOS = this.PesquisaString ("TEXTO_PONTOS", array [i]);
            } else if (!this.PesquisaString ("TEXTO_CLASSIFICACAO", array [i]).Equals (string.Empty)) {
                this.TEXTO_CLASSIFICACAO = this.PesquisaString ("TEXTO_CLASSIFICACAO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGISTRAR", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGISTRAR = this.PesquisaString ("TEXTO_REGISTRAR", array [i]);
            } else if (!this.PesquisaString ("TEXTO_SUPERIOR_ESQUERDO", array [i]).Equals (string.Empty)) {
                this.TEXTO_SUPERIOR_ESQUERDO = this.PesquisaString ("TEXTO_SUPERIOR_ESQUERDO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_INFERIOR_DIREITO", array [i]).Equals (string.Empty)) {
                this.TEXTO_INFERIOR_DIREITO = this.PesquisaString ("TEXTO_INFERIOR_DIREITO", array [i]);
            } else if (!this.PesquisaString ("TEXTO_PONTUACAO_TOTAL", array [i]).Equals (string.Empty)) {
                this.TEXTO_PONTUACAO_TOTAL = this.PesquisaString ("TEXTO_PONTUACAO_TOTAL", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REALMENTE_QUER_SAIR", array [i]).Equals (string.Empty)) {
                this.TEXTO_REALMENTE_QUER_SAIR = this.PesquisaString ("TEXTO_REALMENTE_QUER_SAIR", array [i]);
            } else if (!this.PesquisaString ("TEXTO_RODADA", array [i]).Equals (string.Empty)) {
                this.TEXTO_RODADA = this.PesquisaString ("TEXTO_RODADA", array [i]);
            } else if (!this.PesquisaString ("TEXTO_BONUS", array [i]).Equals (string.Empty)) {
                this.TEXTO_BONUS = this.PesquisaString ("TEXTO_BONUS", array [i]);
            } else if (!this.PesquisaString ("TEXTO_DE", array [i]).Equals (string.Empty)) {
                this.TEXTO_DE = this.PesquisaString ("TEXTO_DE", array [i]);
            } else if (!this.PesquisaString ("TEXTO_MUSIC", array [i]).Equals (string.Empty)) {
                this.TEXTO_MUSIC = this.PesquisaString ("TEXTO_MUSIC", array [i]);
            } else if (!this.PesquisaString ("TEXTO_SOUNDS", array [i]).Equals (string.Empty)) {
                this.TEXTO_SOUNDS = this.PesquisaString ("TEXTO_SOUNDS", array [i]);
            } else if (!this.PesquisaString ("TEXTO_SAVE", array [i]).Equals (string.Empty)) {
                this.TEXTO_SAVE = this.PesquisaString ("TEXTO_SAVE", array [i]);
            } else if (!this.PesquisaString ("TEXTO_LANGUAGE", array [i]).Equals (string.Empty)) {
                this.TEXTO_LANGUAGE = this.PesquisaString ("TEXTO_LANGUAGE", array [i]);
            } else if (!this.PesquisaString ("TEXTO_NAME", array [i]).Equals (string.Empty)) {
                this.TEXTO_NAME = this.PesquisaString ("TEXTO_NAME", array [i]);
            } else if (!this.PesquisaString ("TEXTO_PLAYER", array [i]).Equals (string.Empty)) {
                this.TEXTO_PLAYER = this.PesquisaString ("TEXTO_PLAYER", array [i]);
            } else if (!this.PesquisaString ("TEXTO_CONFIRME_NOVO_JG", array [i]).Equals (string.Empty)) {
                this.TEXTO_CONFIRME_NOVO_JG = this.PesquisaString ("TEXTO_CONFIRME_NOVO_JG", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS01", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS01 = this.PesquisaString ("TEXTO_REGRAS01", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS02", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS02 = this.PesquisaString ("TEXTO_REGRAS02", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS03", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS03 = this.PesquisaString ("TEXTO_REGRAS03", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS04", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS04 = this.PesquisaString ("TEXTO_REGRAS04", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS05", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS05 = this.PesquisaString ("TEXTO_REGRAS05", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS06", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS06 = this.PesquisaString ("TEXTO_REGRAS06", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS07", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS07 = this.PesquisaString ("TEXTO_REGRAS07", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS08", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS08 = this.PesquisaString ("TEXTO_REGRAS08", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS09", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS09 = this.PesquisaString ("TEXTO_REGRAS09", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS10", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS10 = this.PesquisaString ("TEXTO_REGRAS10", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS11", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS11 = this.PesquisaString ("TEXTO_REGRAS11", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS12", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS12 = this.PesquisaString ("TEXTO_REGRAS12", array [i]);
            } else if (!this.PesquisaString ("TEXTO_REGRAS13", array [i]).Equals (string.Empty)) {
                this.TEXTO_REGRAS13 = this.PesquisaString ("TEXTO_REGRAS13", array [i]);
            } else if (!this.PesquisaString ("TEXTO_PONTUACAO_FINAL", array [i]).Equals (string.Empty)) {
                this.TEXTO_PONTUACAO_FINAL = this.PesquisaString ("TEXTO_PONTUACAO_FINAL", array [i]);
            }
        }
    }
}
