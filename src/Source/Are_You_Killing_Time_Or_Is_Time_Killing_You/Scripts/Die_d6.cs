/// <summary>
/// Maps faces 1 to 6 of a cube die to unit axis vectors by overriding HitVector from Die, with
/// other numbers giving Vector3.zero. Faces whose numbers sum to seven point in opposite
/// directions: 1 and 6 on z, 2 and 5 on y, 3 and 4 on x.
/// </summary>
public class Die_d6 : Die {

    protected override UnityEngine.Vector3 HitVector (int side)
    {
        switch (side) {
        case 1:
                return new UnityEngine.Vector3 (0f, 0f, 1f);
        case 2:
                return new UnityEngine.Vector3 (0f, -1f, 0f);
        case 3:
                return new UnityEngine.Vector3 (-1f, 0f, 0f);
        case 4:
                return new UnityEngine.Vector3 (1f, 0f, 0f);
        case 5:
                return new UnityEngine.Vector3 (0f, 1f, 0f);
        case 6:
                return new UnityEngine.Vector3 (0f, 0f, -1f);
        default:
                return UnityEngine.Vector3.zero;
        }
    }
}
