/*
 * Moves its own GameObject to a position through Funcao's MoveObjeto.
 */
using UnityEngine;

public class MoverMao : Funcao
{
    public void MoveTo(Vector3 posicao)
    {
        MoveObjeto(gameObject, posicao);
    }
}
