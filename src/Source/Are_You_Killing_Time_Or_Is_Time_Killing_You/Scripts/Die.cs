using UnityEngine;

// A die on the table; a subclass gives the local direction of each side (HitVector), Vector3.zero past the last.
public abstract class Die : MonoBehaviour
{
    // How far up (the cosine of the angle) a side must face to be read; below it the die is cocked.
    private const float margem = 0.75f;

    protected abstract Vector3 HitVector(int side);

    public bool rolling
    {
        get { return GetComponent<Rigidbody>().velocity != Vector3.zero; }
    }

    // The side that faces up once the die rests; 0 while it rolls or when no side faces clearly up.
    public int value
    {
        get
        {
            int valor = 0;
            float maisAlto = margem;
            if (rolling)
                return 0;
            for (int lado = 1; HitVector(lado) != Vector3.zero; lado++)
            {
                float altura = (transform.rotation * HitVector(lado).normalized).y;
                if (altura > maisAlto)
                {
                    maisAlto = altura;
                    valor = lado;
                }
            }
            return valor;
        }
    }
}
