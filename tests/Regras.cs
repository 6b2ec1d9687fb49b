/*
 * Checks the scoring and board rules that the scene jobs depend on. It rolls fixed faces with
 * Rolar and reads the Dice helpers directly, builds bare Coluna objects, or starts the scene from
 * saved sheets and checks which cells open and in which colour. The four sheets passed to Salvar
 * are, in order, Descendente, Ascendente, Seco and Desordem, as the Desordem and Seco checks here
 * show.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class Regras : Cenario
{
    [Fact]
    public void TheHandsScoreOnlyWhenTheDiceMeetThem()
    {
        // A hand scores the sum of the dice that form it and 0 otherwise. Five 4s give a Yam of 20
        // and a Quadra of 16, four 4s.
        Rolar(4, 4, 4, 4, 4);
        Assert.Equal(20, Dice.Yam());
        Assert.Equal(16, Dice.Quadra());
        Assert.Equal(0, Dice.FullHand());
        Rolar(4, 4, 4, 4, 2);
        Assert.Equal(0, Dice.Yam());
        Assert.Equal(16, Dice.Quadra());
        // 6, 2, 6, 2 and 6 sum to 22. 1 to 5 sum to 15 and 2 to 6 sum to 20, each in any order.
        Rolar(6, 2, 6, 2, 6);
        Assert.Equal(22, Dice.FullHand());
        Assert.Equal(0, Dice.Quadra());
        Rolar(5, 3, 1, 4, 2);
        Assert.Equal(15, Dice.SequenciaMinima());
        Assert.Equal(0, Dice.SequenciaMaxima());
        Rolar(6, 3, 5, 4, 2);
        Assert.Equal(20, Dice.SequenciaMaxima());
        Assert.Equal(0, Dice.SequenciaMinima());
        Assert.Equal("5 dice : 6 3 5 4 2 = 20", Dice.AsString());
    }

    [Fact]
    public void EachTypeOfDieReadsTheSideFacingUpAndACockedOneReadsZero()
    {
        Rolar(1, 2, 3, 4, 6);
        Assert.Equal("5 dice : 1 2 3 4 6 = 16", Dice.AsString());
        GameObject.Find("white").transform.rotation = Quaternion.identity;
        Assert.Equal(5, Dice.Pontos("white"));
        // A cocked die reads 0 and shows as "?" in the sum text. It is left out of the total, so
        // 1+2+3+4 gives 10.
        GameObject.Find("white").transform.rotation = new Quaternion(0.3826834f, 0, 0, 0.9238795f);
        Assert.Equal(0, Dice.Pontos("white"));
        Assert.Equal("5 dice : 1 2 3 4 ? = 10", Dice.AsString());

        // A ten-sided die reads its own upward face, with a tilt of its own.
        Dice.Roll("1d10", "d6-red", Vector3.zero, Vector3.zero, "d10");
        GameObject.Find("d10").transform.rotation = new Quaternion(-0.3826834f, 0, 0, 0.9238795f);
        Assert.Equal(5, Dice.Pontos("d10"));
    }

    [Fact]
    public void ColumnsFindTheirFreeRowsFromTheTopAndFromTheBottom()
    {
        Cena.Montar();
        Coluna descendente = new Coluna("Bloco", "Descendente", 18);
        Coluna ascendente = new Coluna("Bloco", "Ascendente", 18);
        for (int i = 0; i <= 5; i++)
        {
            descendente.setValorDescendente("1", i, true);
        }
        // Rows 6 to 8 are computed rows, so after rows 0 to 5 the next free row from the top is 9.
        Assert.Equal(9, descendente.getProximaDescendenteLivre());
        for (int i = 15; i >= 9; i--)
        {
            ascendente.setValorAscendente("1", i, true);
        }
        // Filled from row 15 up to row 9, the next free row from the bottom is 5.
        Assert.Equal(5, ascendente.getProximaAscendenteLivre());
        for (int i = 9; i <= 15; i++)
        {
            descendente.setValorDescendente("1", i, true);
        }
        // -1 means no row is left going down once rows 9 to 15 are filled too.
        Assert.Equal(-1, descendente.getProximaDescendenteLivre());
    }

    [Fact]
    public void ARedCellScoresZero()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        Faces(2, 2, 3, 4, 6);
        Cena.Executar("RegistrarPontuacao");
        Assert.Equal("red", Aberta("Descendente", 0));
        // Choosing a red cell writes 0, not the dice value.
        Cena.Executar("setValorDescendente 1");
        Assert.Equal("0", Celula("Descendente", 0));
    }

    [Fact]
    public void AfterTheFirstLaunchSecoOpensOnlyRed()
    {
        Iniciar();
        Cena.Executar("LancarDados");
        // After the relaunch Seco only opens red cells, while Desordem can still open green ones.
        Cena.Executar("RemoverDado red");
        Cena.Executar("LancarDados");
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        Assert.Equal("red", Aberta("Seco", 0));
        Assert.Equal("red", Aberta("Seco", 10));
        Assert.Equal("green", Aberta("Desordem", 10));
    }

    [Fact]
    public void MinimoMustStayBelowMaximo()
    {
        string maximo20 = ",,,,,,,,,,,,,,20,,,";
        string maximo30 = ",,,,,,,,,,,,,,30,,,";
        Salvar(vazia, vazia, maximo30, maximo20);
        Iniciar(false);
        Cena.Executar("LancarDados");
        // The faces sum to 25. That is not below Desordem's maximum of 20, so that minimum is red.
        // It is below Seco's 30, so there it is green.
        Faces(5, 5, 5, 6, 4);
        Cena.Executar("RegistrarPontuacao");
        Assert.Equal("red", Aberta("Desordem", 13));
        Assert.Equal("green", Aberta("Seco", 13));
        // Row 14 already holds a value, so it does not open.
        Assert.Null(Aberta("Desordem", 14));
    }

    [Fact]
    public void AscendenteOpensFullHandGreenForAFullHand()
    {
        Salvar(vazia, ",,,,,,,,,,,1,1,1,1,1,,", vazia, vazia);
        Iniciar(false);
        Cena.Executar("LancarDados");
        Faces(1, 1, 1, 2, 2);
        Cena.Executar("RegistrarPontuacao");
        Assert.Equal("green", Aberta("Ascendente", 10));
    }

    [Fact]
    public void TheUpperBonusComesAtSixty()
    {
        // The upper rows sum to 59 in Descendente, which gets a bonus of 0, and to 60 in
        // Ascendente. There the bonus is 30 and row 8 shows 60 + 30 = 90.
        Salvar("10,10,10,10,10,9,,,,,,,,,,,,", "10,10,10,10,10,10,,,,,,,,,,,,", vazia, vazia);
        Iniciar(false);
        Assert.Equal("59", Celula("Descendente", 6));
        Assert.Equal("0", Celula("Descendente", 7));
        Assert.Equal("30", Celula("Ascendente", 7));
        Assert.Equal("90", Celula("Ascendente", 8));
    }
}
