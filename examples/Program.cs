/*
 * Builds the scene and runs one empty step to show the starting state. It then passes each console
 * line to Cena.Executar until input ends or the application quits.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        bool fim = false;
        Application.quitting += () => fim = true;
        Cena.Montar();
        Console.WriteLine("Yam: type a public method of JogarDadosManager, GameManager, Bloco or Classificacao with its argument");
        Console.WriteLine("(LancarDados, RemoverDado red, RegistrarPontuacao, setValorDesordem 1, SalvarPontos ...); an empty line lets time run.");
        Cena.Executar(string.Empty);
        string linha;
        while (!fim && (linha = Console.ReadLine()) != null)
            Cena.Executar(linha);
    }
}
