// Stand-in for Amplify Color's AmplifyColorEffect (renderer stand-in): holds the LUT texture; not its code, written from the scripts' calls.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour
{
    public Texture LutTexture;
}
