/// <summary>
/// Maps each face number of a ten-sided die to a fixed direction vector by overriding HitVector
/// from Die. Sides 1 through 10 each have an entry, and any other number yields Vector3.zero. The
/// vectors are not unit length: side 1 is about 1.07 long and side 4 about 0.99.
/// </summary>
public class Die_d10 : Die {

    protected override UnityEngine.Vector3 HitVector (int side)
    {
        switch (side) {
        case 1:
                return new UnityEngine.Vector3 (0.4f, -0.7f, 0.7f);
        case 2:
                return new UnityEngine.Vector3 (0.4f, 0.7f, -0.7f);
        case 3:
                return new UnityEngine.Vector3 (-0.7f, 0.2f, 0.7f);
        case 4:
                return new UnityEngine.Vector3 (0f, -0.7f, -0.7f);
        case 5:
                return new UnityEngine.Vector3 (0f, 0.7f, 0.7f);
        case 6:
                return new UnityEngine.Vector3 (0.7f, -0.2f, -0.7f);
        case 7:
                return new UnityEngine.Vector3 (-0.4f, -0.7f, 0.7f);
        case 8:
                return new UnityEngine.Vector3 (-0.4f, 0.7f, -0.7f);
        case 9:
                return new UnityEngine.Vector3 (0.7f, 0.2f, 0.7f);
        case 10:
                return new UnityEngine.Vector3 (-0.7f, -0.2f, -0.7f);
        default:
                return UnityEngine.Vector3.zero;
        }
    }
}
