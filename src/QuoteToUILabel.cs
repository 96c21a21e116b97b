/*
 * Writes a random quote from Table_Quote into a UILabel when SetQuote is called; Start only
 * resolves the label.
 */
using UnityEngine;

using GameKernel;

public class QuoteToUILabel : MonoBehaviour
{
    public UILabel label;
    
    void Start()
    {
        if (null == label)
        {
            label = gameObject.GetComponent<UILabel>();

            if (null == label)
            {
                return;
            }
        }
    }

    public void SetQuote()
    {
        if (null == label)
        {
            label = gameObject.GetComponent<UILabel>();

            if (null == label)
            {
                return;
            }
        }
        
        TableBase table = GameDatabase.FindTable("Table_Quote");
        
        if(table == null)
            return;

        // Random.Range with ints excludes the upper bound, so keys run from 1 to Count; with 3
        // records the key is 1, 2 or 3.
        int random = Random.Range(0, table.Values.Count) + 1;

        Record_Quote record = GameDatabase.FindRecord("Table_Quote", random) as Record_Quote;

        if (record == null)
        {
            return;
        }

        // Turns the two-character sequence backslash-n stored in the table into real line breaks.
        label.text = record.Value.Replace("\\n", "\n");
    }
}
