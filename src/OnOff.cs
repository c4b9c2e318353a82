using UnityEngine;

public class OnOff : MonoBehaviour
{
    bool flag=false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reveals the first child only once. The parent needs a SkinnedMeshRenderer, and this
        // object needs a child.
        if(flag==false && transform.parent.GetComponent<SkinnedMeshRenderer>().enabled == true)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            flag = true;
        }
    }
}
