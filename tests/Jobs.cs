/*
 * Drives the game scene end to end, one user job per test, by sending named commands through
 * Cena.Executar and checking the scene objects, text and captured output that result. Each test
 * starts from Iniciar, which builds the scene and returns the game manager. Tests that need an
 * earlier game first write saved column sheets with Salvar and then call Iniciar(false), so the
 * saved state is loaded. The Combu tests install a CombuPlatform before starting, so the device
 * account and the leaderboard go through it.
 */
using System.Collections.Generic;
using Combu;
using UnityEngine;
using Xunit;

// One test a job, through the scene as the example builds it.
public class Jobs : Cenario
{
    /// <summary>
    /// Path to the label that shows the round number, as "n of 52".
    /// </summary>
    private const string round = "Canvas/Jogar/SettingsWindow/Jogar/Round/Round";
    /// <summary>
    /// Name of the text that shows the dice sum, or the launch prompt before any throw.
    /// </summary>
    private const string soma = "txtSomaDosDados";

    [Fact]
    public void StartCreatesTheProfileAndASecondStartReadsIt()
    {
        // The first start creates the device identifier and the default name, which is "No Name "
        // followed by the identifier's first ten characters.
        Iniciar();
        Jogo jogo = gameManager.GetJogo();
        string id = jogo.GetIdentificacaoDispositivo();
        Assert.StartsWith("YAM_", id);
        Assert.Equal("No Name " + id.Substring(0, 10), jogo.GetJogadorNome());
        Assert.Equal("-dots", jogo.GetTexturaDado());
        Assert.Equal("background0", GameObject.Find("Background").GetComponent<MeshRenderer>().material.name);
        Assert.Equal("Launch Dice", Texto(soma));
        Cena.Executar("ChangeMaterialBackground background1");
        Cena.Executar("ChangeMaterialBackground background9");

        // A second start must read the stored profile rather than make a new one. It brings back
        // background1, so background1 is the choice the restart keeps.
        Iniciar();
        Assert.Equal(id, gameManager.GetJogo().GetIdentificacaoDispositivo());
        Assert.Equal("No Name " + id.Substring(0, 10), gameManager.GetJogo().GetJogadorNome());
        Assert.Equal("background1", GameObject.Find("Background").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void TheDeviceAccountIsRegisteredAndAPostedScoreComesBackRanked()
    {
        CombuManager.platform = new CombuPlatform();
        Iniciar();
        Jogo jogo = gameManager.GetJogo();
        Assert.Equal(jogo.GetIdentificacaoDispositivo(), CombuManager.localUser.userName);
        Assert.Equal(jogo.GetJogadorNome(), CombuManager.localUser.name);
        // The flag starts true, so the check below only passes if the callback ran and reported a
        // failed sign-in with the wrong password.
        bool entrou = true;
        CombuManager.platform.Authenticate<CombuUser>(jogo.GetIdentificacaoDispositivo(), "_x_", (ok, erro) => entrou = ok);
        Assert.False(entrou);

        jogo.SetPontosTotal(321);
        gameManager.LeaderboardsPost(jogo, "0");
        // The ranking line is rank, tabs, score, tabs and name, ending in a newline, and is read
        // back after the post.
        Assert.Equal("1) \t\t\t321 \t\t" + jogo.GetJogadorNome() + "\n", jogo.GetUltimaClassificaoOnline());
        Cena.Executar("UserLogout");
        Assert.Null(CombuManager.localUser);
    }

    [Fact]
    public void ALaunchThrowsFiveDiceAndShowsTheirSumAndThePoints()
    {
        Iniciar();
        // After an empty command the hint hand must sit on the sum; after the throw it moves to
        // Registrar.
        Cena.Executar(string.Empty);
        Assert.NotNull(GameObject.Find("SomaDosDados/Hand"));
        Cena.Executar("LancarDados");
        Cena.Executar(string.Empty);
        Assert.Equal(5, Dice.Count());
        // The sum text lists five faces from 1 to 6 and then their total, for example "5 dice : 1
        // 2 3 4 6 = 16".
        Assert.Matches(@"^5 dice :( [1-6]){5} = \d+$", Texto(soma));
        Assert.Equal(Jogar.GetPontosRodada() + " pts in Round", Texto("Resultado/Pontos"));
        Cena.Executar(string.Empty);
        Assert.NotNull(GameObject.Find("Registrar/Hand"));
    }

    [Fact]
    public void ATakenOffDieIsThrownAgainAndAFallenOrCockedOneToo()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        GameObject azul = GameObject.Find("blue");
        // Removing red takes it off the board. The next launch throws only the missing die back,
        // so blue is still the same object.
        Cena.Executar("RemoverDado red");
        Assert.Null(GameObject.Find("red"));
        Cena.Executar("LancarDados");
        Assert.Equal(5, Dice.Count());
        Assert.Same(azul, GameObject.Find("blue"));

        // A die lifted off the board and one left cocked must be thrown again on the next step.
        // Afterwards green sits above 380, white has a new rotation, and no "?" is left in the
        // sum.
        GameObject.Find("green").transform.position = new Vector3(0, 300, 0);
        Quaternion cocked = new Quaternion(0.3826834f, 0, 0, 0.9238795f);
        GameObject.Find("white").transform.rotation = cocked;
        Cena.Executar(string.Empty);
        Assert.True(GameObject.Find("green").transform.position.y > 380);
        Assert.NotEqual(cocked, GameObject.Find("white").transform.rotation);
        Assert.DoesNotContain("?", Texto(soma));

        // The first launch and the relaunch are followed by a third launch. After it, yellow stays
        // on the board when a removal is asked for.
        Cena.Executar("RemoverDado blue");
        Cena.Executar("LancarDados");
        Cena.Executar("RemoverDado yellow");
        Assert.NotNull(GameObject.Find("yellow"));
    }

    [Fact]
    public void ADieHittingASideMovesThatHandAndPlaysTheCollisionSound()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        Cena.Executar("SetConfiguracaoSound true");
        Vector3 dado = GameObject.Find("red").transform.localPosition;
        Cena.Executar("red LateralEsquerda");
        Cena.Executar("red LateralDireita");
        // Each side hit moves that side's hand to the die, offset 6 along x toward the middle and
        // 2 up. For red at x = 10, the left hand lands at x = 16 and the right hand at x = 4.
        Assert.Equal(new Vector3(dado.x + 6, dado.y + 2, dado.z), GameObject.Find("MaoEsquerda").transform.localPosition);
        Assert.Equal(new Vector3(dado.x - 6, dado.y + 2, dado.z), GameObject.Find("MaoDireita").transform.localPosition);
        Assert.Contains("sound: colisao", saida.ToString());
    }

    [Fact]
    public void RegisteringOpensTheCellsEachColumnAllows()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        // The faces 1, 1, 1, 2, 2 make a full hand worth their sum, 7. They also make the stored
        // dice string " 1 1 1 2 2 ".
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        Jogo jogo = gameManager.GetJogo();
        Assert.Equal(" 1 1 1 2 2 ", jogo.GetSomaDados());
        Assert.Equal(7, jogo.GetValorFullHand());
        Assert.Equal("green", Aberta("Descendente", 0));
        Assert.Null(Aberta("Descendente", 1));
        Assert.Equal("red", Aberta("Ascendente", 15));
        Assert.Equal("green", Aberta("Desordem", 10));
        Assert.Equal("red", Aberta("Desordem", 2));
        Assert.Equal("green", Aberta("Seco", 1));

        // Each comma-separated field is one row of a column, so this sheet fills only rows 9 and
        // 15. All four columns get it.
        string quadraEYam = ",,,,,,,,,1,,,,,,1,,";
        Salvar(quadraEYam, quadraEYam, quadraEYam, quadraEYam);
        Iniciar(false);
        Cena.Executar("LancarDados");
        Faces(3, 3, 3, 3, 3);
        Cena.Executar("RegistrarPontuacao");
        // With those rows filled in every column, a Yam of threes is valued 0.
        Assert.Equal(0, gameManager.GetJogo().GetValorYam());
        // The stored dice sum is cleared before the second registration, so the full hand is
        // scored fresh. It then gives a bonus of 30.
        gameManager.GetJogo().SetSomaDados(string.Empty);
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        Assert.Equal(30, gameManager.GetJogo().GetPontosBonus());
    }

    [Fact]
    public void AChoiceWritesThePointsAndASecondOneReplacesIt()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        // The command argument is one more than the row it fills, so 11 writes row 10.
        Cena.Executar("setValorDesordem 11");
        Assert.Equal("37", Celula("Desordem", 10));
        // A second choice empties the first cell and writes row 0 instead. Rows 6 and 17 and the
        // total then count only that 7.
        Cena.Executar("setValorDesordem 1");
        Assert.Equal(string.Empty, Celula("Desordem", 10));
        Assert.Equal("7", Celula("Desordem", 0));
        Assert.Equal("7", Celula("Desordem", 6));
        Assert.Equal("7", Celula("Desordem", 17));
        Assert.Equal("Total  7", Texto("Tabela/Total"));
    }

    [Fact]
    public void ConfirmingWithoutAChoiceIsRefusedAndWithOneStartsTheNextRound()
    {
        Iniciar();
        Cena.Executar("SetConfiguracaoSound true");
        Cena.Executar("LancarDados");
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        // Confirming with no cell chosen plays the refusal sound and the round stays at 1.
        Cena.Executar("SalvarPontos");
        Assert.Contains("sound: nao_permitido", saida.ToString());
        Assert.Equal("1 of 52", Texto(round));

        Cena.Executar("setValorDescendente 1");
        Cena.Executar("SalvarPontos");
        Assert.Equal("2 of 52", Texto(round));
        // A fresh Jogo reads the saved profile, so the chosen Descendente row 0 with value 7 was
        // stored.
        Jogo salvo = new Jogo();
        salvo.LoadPlayer();
        Assert.StartsWith("7,", salvo.GetYamDescendente());
    }

    [Fact]
    public void TheLastCellPostsTheScoreShowsTheFinalPanelAndKeepsTheRecord()
    {
        // Rows 0 to 5 and 9 to 15 make 13 open rows per column, 52 over four columns. The fourth
        // sheet lacks row 15, so the game starts at "52 of 52".
        string cheia = "1,1,1,1,1,1,,,,1,1,1,1,1,1,1,,";
        Salvar(cheia, cheia, cheia, "1,1,1,1,1,1,,,,1,1,1,1,1,1,,,");
        CombuManager.platform = new CombuPlatform();
        Iniciar(false);
        Assert.Equal("52 of 52", Texto(round));
        Cena.Executar("LancarDados");
        Faces(3, 3, 3, 3, 3);
        Cena.Executar("RegistrarPontuacao");
        // Row 15 of Desordem is the last free cell, and filling it ends the game.
        Cena.Executar("setValorDesordem 16");
        Cena.Executar("SalvarPontos");
        Jogo jogo = gameManager.GetJogo();
        // The final total of 126 must also become the record, appear on the final panel and be
        // posted to the leaderboard under the name the test platform gives.
        Assert.Equal(51 + 15 + 60, jogo.GetPontosTotal());
        Assert.Equal(jogo.GetPontosTotal(), jogo.GetMeuRecorde());
        Assert.Equal("126", Texto("Fim/PontuacaoFinal"));
        Assert.Equal(0f, GameObject.Find("Fim").transform.localPosition.y);
        Assert.Contains("1) \t\t\t126 \t\tTester Jogador Numero Um", jogo.GetUltimaClassificaoOnline());
    }

    [Fact]
    public void TheSavedSheetComesBackOnlyOutsideTheFreeBuildAndNewGameEmptiesIt()
    {
        // The first Descendente row holds 5 and every other cell is empty.
        Salvar("5" + vazia, vazia, vazia, vazia);
        // With the default argument the saved sheet is not restored, so the cell stays empty.
        Iniciar();
        Assert.Equal(string.Empty, Celula("Descendente", 0));

        // With false the 5 comes back. Because one cell is already used, the round reads 2.
        Iniciar(false);
        Assert.Equal("5", Celula("Descendente", 0));
        Assert.Equal("2 of 52", Texto(round));
        // A dice string set directly followed by ContinuarRodada is enough to open the next
        // Descendente row.
        gameManager.GetJogo().SetSomaDados(" 1 2 3 3 6 ");
        Cena.Executar("ContinuarRodada");
        Assert.Equal("green", Aberta("Descendente", 1));

        // NewGame clears the board, resets the round, and also saves the empty sheet.
        Cena.Executar("NewGame");
        Assert.Equal(string.Empty, Celula("Descendente", 0));
        Assert.Equal("1 of 52", Texto(round));
        Jogo salvo = new Jogo();
        salvo.LoadPlayer();
        Assert.Equal(vazia, salvo.GetYamDescendente());
    }

    [Fact]
    public void TheLeaderboardScreenShowsItsTitleAndListAgainAfterAChange()
    {
        Iniciar();
        Assert.Equal("High Score", Texto("Classificacao/SettingsWindow/Topo/Titulo"));
        Assert.StartsWith("Rank\tScore\tName\n", Texto("ClassificacaoTexto"));
        Cena.Executar("ChangeLanguage Portugues");
        // Raising the change flag makes the leaderboard screen redraw in Portuguese, and the flag
        // is reset to false once that is done.
        Cena.Executar("SetConfiguracaoAlterada true");
        Assert.Equal("Classificação", Texto("Classificacao/SettingsWindow/Topo/Titulo"));
        Assert.False(gameManager.GetConfiguracaoAlterada());
    }

    [Fact]
    public void EachOptionTakesEffect()
    {
        Iniciar();
        Cena.Executar("ChangeMaterialDado 1");
        Assert.True(GameObject.Find("Dado/Dado1").activeSelf);
        Assert.Null(GameObject.Find("Dado/Dado2"));
        Cena.Executar("LancarDados");
        Assert.Equal("d6-red", GameObject.Find("red").GetComponent<MeshRenderer>().material.name);
        Cena.Executar("ChangeMaterialDado 2");
        Assert.NotNull(GameObject.Find("Dado/Dado2"));
        // Sound is off at the start, so nothing has been written to the output yet.
        Assert.DoesNotContain("sound:", saida.ToString());
        Cena.Executar("SetConfiguracaoSound true");
        Cena.Executar("RemoverDado red");
        Assert.Contains("sound: remover_dado", saida.ToString());
        Cena.Executar("SetConfiguracaoSound false");
        Assert.NotNull(GameObject.Find("Sounds/OFF"));

        Cena.Executar("SetConfiguracaoMusic true");
        Cena.Executar("ChangeLanguage Portugues");
        // After music is turned on and the language is set, the Jogar window's audio plays. Its
        // titles, language list and rules text then come from the Portuguese set.
        Cena.Executar("SetIdioma");
        Assert.True(GameObject.Find("Canvas/Jogar/SettingsWindow").GetComponent<AudioSource>().enabled);
        Assert.Equal("Meu Recorde", Texto("Canvas/Jogar/SettingsWindow/Jogar/Recorde/Titulo"));
        Assert.Equal(new[] { "English", "Portugues" }, Jogar.GetCountry());
        Assert.StartsWith("Yam se joga com cinco dados", Jogar.GetRegras());
        Cena.Executar("SetConfiguracaoMusic false");
        Assert.NotNull(GameObject.Find("Music/OFF"));
    }

    [Fact]
    public void PanelsShowAndHideQuitEndsTheRunAndTheStoreOpens()
    {
        List<string> fim = new List<string>();
        // Application.quitting is recorded, so the last check proves EncerrarJogo ended the run
        // exactly once.
        Application.quitting += () => fim.Add("quit");
        Iniciar();
        Cena.Executar("ShowTabela");
        Assert.Equal(0f, GameObject.Find("Tabela").transform.localPosition.x);
        Cena.Executar("HideTabela");
        Assert.NotEqual(0f, GameObject.Find("Tabela").transform.localPosition.x);
        Cena.Executar("ShowSair");
        Assert.Equal(0f, GameObject.Find("Quit").transform.localPosition.y);
        Cena.Executar("HideTabuleiro");
        Assert.Equal(200f, GameObject.Find("Tabuleiro").transform.localPosition.y);
        // Opening the store is seen only as an "open:" line in the captured output.
        Cena.Executar("PlayStore");
        Assert.Contains("open: market://details?id=br.com.qualavan.yahtzee", saida.ToString());
        Cena.Executar("ShowBotaoSairJogarDados");
        Assert.Equal(-200f, GameObject.Find("Button/QuitButton").transform.localPosition.x);
        Cena.Executar("HideBotaoSairJogarDados");
        Assert.Equal(1000f, GameObject.Find("Button/QuitButton").transform.localPosition.x);
        Cena.Executar("EncerrarJogo");
        Assert.Equal(new[] { "quit" }, fim);
    }
}
