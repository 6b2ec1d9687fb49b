// Indices into GameManager.listaDeAudio of the sounds that the scripts name; 3 to 11 they use directly.
public static class Sounds
{
    public const int colisao = 0;
    public const int menu_click = 1;
    public const int nao_permitido = 2;
}
