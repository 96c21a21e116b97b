/*
 * Wraps a params array and reads typed values by index, falling back to a default.
 */
using System;
using UnityEngine;

internal class ParamReader
{
    private object[] m_params;
    
    public ParamReader(params object[] i_listParams)
    {
        m_params = i_listParams;
    }
    
    public T GetValue<T>(int i_iIndex, T i_defaultValue)
    {
        T temp;

        try
        {
            // A null array, a bad index or an unboxing mismatch returns the default after a
            // warning; a boxed int read as float returns the default.
            temp = (T)m_params.GetValue(i_iIndex);
        }
        catch(Exception ex)
        {
            object value = (m_params != null && i_iIndex >= 0 && i_iIndex < m_params.Length) ? m_params[i_iIndex] : null;
            Debug.LogWarning(ToString() + " " + ex.ToString() + " Index : " + i_iIndex + " " + (value != null ? value.GetType().ToString() : "null"));
            temp = i_defaultValue;
        }

        return temp;
    }
}
