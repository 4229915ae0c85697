/*
 * Prompt buttons: confirm loads the Newmenu scene, and close destroys this panel object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RetrunMainPanel : MonoBehaviour
{

    public void OnReturnPanelOkButton()
    {
       SceneManager.LoadScene("Newmenu", LoadSceneMode.Single);
    }
    
    public void OnCloseSelf()
    {
        Destroy(gameObject);
    }
}
