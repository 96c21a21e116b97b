/*
 * Picks an index at random, with odds in proportion to the weights added. The list holds running
 * totals, and Dice rolls from 1 to the grand total and returns the first slot whose total reaches
 * the roll. Non-positive weights are skipped, so they take no index, and with no weights Dice
 * returns 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DiceWeight
{
    private int m_iMaxWeight = 0;
    private List<int> m_listWeight = new List<int>();

    public void AddWeight(int i_iWeight)
    {
        if (0 >= i_iWeight) return;
        m_iMaxWeight += i_iWeight;
        m_listWeight.Add(m_iMaxWeight);
    }

    public int Dice()
    {
        int iResult = 0;

        int iDice = UnityEngine.Random.Range(1, m_iMaxWeight + 1);
        for (int i = 0; i < m_listWeight.Count; ++i)
        {
            int iWeight = m_listWeight[i];
            // With weights 3, 5 and 2 the list holds 3, 8 and 10. A roll of 4 passes 3 and stops
            // at 8, so Dice returns 1.
            if (iDice <= iWeight) break;
            iResult++;
        }

        return iResult;
    }
}
