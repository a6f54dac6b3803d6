using UnityEngine;

[ExecuteInEditMode]
public class ResetujTeksture : MonoBehaviour
{
    public Texture2D[] tekture;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void RefreshSminkanje()
    {
        for (int i = 0; i < tekture.Length; i++)
        {
        }
    }
}
