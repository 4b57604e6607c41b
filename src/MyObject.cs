/*
 * Spawns collectible coins and one time bonus at fixed spots parsed from JSON strings of [x, y, z]
 * triples. Start parses the point list and, once its loop reaches the last entry, starts the
 * showCoin coroutine. After a delay, showCoin places a coin at each distinct randomly drawn coin
 * spot, writes the coin total to PublicVar.CointCount and places one TimePlus at a random TimePlus
 * spot. doRecallCoin runs the same coroutine again for another round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;



/// <summary>
/// Attribute that takes a Type argument and discards it; it has no members.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{

    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
/// <summary>
/// The prefab fields must be assigned in the Inspector, since showCoin instantiates CoinScore and
/// TimePlus directly.
/// </summary>
public class MyObject : MonoBehaviour
{
    //ENVIROM MENT EIEI
    public GameObject Island;
    //ViewPort fix on score bottom right
    public  GameObject CoinScore;
    //TimePlus
    public GameObject TimePlus;
    //World path 
    public GameObject AstarPathfinding;
    //path finding
    string AstarPathfindingProjectPosition = "[[-6.222361,31.13616,29.97757]]";
    //TimePlus
    string TimePlusPosition = "[[-15.0249,12.23112,9.080239]," +
        "[16.07649,12.23112,7.397325]," + 
        "[12.69557,12.23112,-6.117251]," + 
        "[-13.45442,12.23112,-6.378655]]";
    //#1 Child point-hit Posit Hor
    string position = "[[-25.65619,12.88446,17.79926]," +
        "[-0.8154471,12.63527,17.79926]," +
        "[24.97459,12.34449,17.79926]," +
        "[-25.65619,12.00179,0.6992035]," +
        "[-0.8154471,12.63527,0.6349297]," +
        "[24.97459,12.63527,1.178085]," +
        "[-25.65619,12.28173,-17.87611]," +
        "[-0.8154471,12.295286,-16.93493]," +
        "[24.97459,12.28173,-15.01681]]";
    //COin Score #2 Child array Hor
    string positionCoint = "[[-25.65619,20.88446,17.79926]," +
        "[-0.8154471,20.63527,17.79926]," +
        "[24.97459,20.34449,17.79926]," +
        "[-25.65619,20.00179,0.6992035]," +
        "[-0.8154471,20.63527,0.6349297]," +
        "[24.97459,20.63527,1.178085]," +
        "[-25.65619,20.28173,-17.87611]," +
        "[-0.8154471,20.295286,-16.93493]," +
        "[24.97459,20.28173,-15.01681]]";


    //path finding
    private void showPathFinding() {
        // The string holds a single triple, so this loop runs once and builds a position that
        // nothing reads.
        JSONNode jsonParse = JSONNode.Parse(AstarPathfindingProjectPosition);
        for (int i = 0; i < jsonParse.Count; i++) {

            Quaternion rot = Quaternion.identity;
            Vector3 pos;
            pos = new Vector3(jsonParse[i][0].AsFloat, jsonParse[i][1].AsFloat,
                jsonParse[i][2].AsFloat);
            
        } 
    }
    
    // Start is called before the first frame update
    void Start()
    {
        showPathFinding();
        
        var jsonParse = SimpleJSON.JSONNode.Parse(position);
        // Each entry is read as a triple, but the loop's only effect is starting showCoin on the
        // last index, so an empty list never spawns coins.
        for (int i = 0; i < jsonParse.Count; i++) {
            Vector3 pos = new Vector3(jsonParse[i][0].AsFloat, jsonParse[i][1].AsFloat,
                jsonParse[i][2].AsFloat);
            Quaternion rot = Quaternion.identity;
            Vector3 posCointScore = new Vector3(jsonParse[i][0].AsFloat,0, jsonParse[i][2].AsFloat);
            int sumCount = jsonParse.Count-1;
            if (i== sumCount){
                StartCoroutine(showCoin());
                
            }
        }
        
       
       
    }
    
    /// <summary>
    /// Coin spots share x and z with the position spots, with y raised by 8, e.g. 12.88446 becomes
    /// 20.88446.
    /// </summary>
    private  IEnumerator showCoin()
    {
        //WAIT
        yield return new WaitForSeconds(1.5f);

        List<int> tempPosition = new List<int>();
        List<int> tempTimePlusPosition = new List<int>();
        var jsonParseCoint = SimpleJSON.JSONNode.Parse(positionCoint);
        var jsonParseTimePlus = SimpleJSON.JSONNode.Parse(TimePlusPosition);
        
        for (int i = 0; i < jsonParseCoint.Count; i++)
        {

            bool isAddRandomPosition = false;
            // The integer overload of Random.Range excludes its upper bound, so with 9 spots the
            // index is 0 to 8.
            int randomIndex = UnityEngine.Random.Range(0, jsonParseCoint.Count);
            Vector3 pos = new Vector3(jsonParseCoint[randomIndex][0].AsFloat, jsonParseCoint[randomIndex][1].AsFloat,
                jsonParseCoint[randomIndex][2].AsFloat);
            Quaternion rot = Quaternion.identity;
            // The first draw always spawns a coin. Later draws spawn only if the index is not
            // already in tempPosition, so 9 draws give between 1 and 9 coins.
            if (tempPosition.Count == 0)
            {
                tempPosition.Add(randomIndex);
                Instantiate(CoinScore, pos, rot);
                
            }
            else {
                // The flag ends true only when no stored index matches, because a match sets it
                // false and breaks out of the loop.
                for (int j = 0; j < tempPosition.Count; j++)
                {
                    if (randomIndex != tempPosition[j])
                    {
                        isAddRandomPosition = true;
                        continue;
                    }
                    else
                    {
                        isAddRandomPosition = false;
                        tempTimePlusPosition.Add(randomIndex);
                        break;
                    }
                }
                if (isAddRandomPosition)
                {
                    tempPosition.Add(randomIndex);
                    Instantiate(CoinScore, pos, rot);
                    isAddRandomPosition = false;
                    PublicVar.CointCount = tempPosition.Count;
                }
            }
        }

        // When TiimePlusScript reports a time bonus, its destroyStaticTimePlus coroutine is
        // started before a new one is placed.
        if (TiimePlusScript.IsTimePlus())
        {
            TiimePlusScript.DoCoroutine(TiimePlusScript.destroyStaticTimePlus());
        }

        // A single index is drawn before the loop, so at most one TimePlus is instantiated per
        // call.
        int randomTimePlusIndex = UnityEngine.Random.Range(0, jsonParseTimePlus.Count);
        //TimePlus
        for (int i = 0; i < jsonParseTimePlus.Count; i++)
        {
            Vector3 pos = new Vector3(jsonParseTimePlus[randomTimePlusIndex][0].AsFloat, jsonParseTimePlus[randomTimePlusIndex][1].AsFloat,
                jsonParseTimePlus[randomTimePlusIndex][2].AsFloat);
            Quaternion rot = Quaternion.identity;
            if (randomTimePlusIndex == i)
            {
                Instantiate(TimePlus, pos, rot);
                break;
            }
        }
        StopCoroutine("showCoin");
    }


    /// <summary>
    /// Each call starts a new showCoin, adding another delayed round of coins and a TimePlus.
    /// </summary>
    public void doRecallCoin()
    {
        StartCoroutine(showCoin());
    }

    
    
}
