/*
 * Holds one high score for each of levels 1, 2 and 3 in static fields; getHS reads a score by
 * level number, while setHS writes the level currently set in statsJeu.idNiveau.
 */
using UnityEngine;

public class stats : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and caller shares these three scores.
    /// </summary>
    public static int hs1;
    public static int hs2;
    public static int hs3;

    // Start is called before the first frame update
    private void Start()
    {
    }

    private void Awake()
    {
    }

    
    // Update is called once per frame
    private void Update()
    {
        
    }

    

    public static int getHS(int a)
    {
        if(a==1)
        {
            return hs1;
        }
        if(a==2)
        {
            return hs2;
        }
        if(a==3)
        {
            return hs3;
        }
        // A level other than 1, 2 or 3 reads as 0.
        return 0;
    }
    public static void setHS(int a)
    {
        // The target level comes from statsJeu, not a parameter; other ids change nothing.
        int idNiveau = statsJeu.idNiveau;
        if(idNiveau==1)
        {
            hs1 = a;
        }
        if (idNiveau == 2)
        {
            hs2 = a;
        }
        if (idNiveau == 3)
        {
            hs3 = a;
        }
    }
}
