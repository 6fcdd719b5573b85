// Stand-in of the bl_SceneLoader asset (a scene loader from the asset store, not in this
// project) that Splash uses: LoadLevel loads the named scene through SceneManager.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
    }
}
