using UnityEngine;

public class joyController : MonoBehaviour
{
    //Parmak ekrana değdiğinde joystiği oraya koy
    public void joyCreator()
    {
        if (Input.GetMouseButtonDown(0))
        {
            transform.position = Input.mousePosition;
        }
    }
}
