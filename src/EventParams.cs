/*
 * Carries an ordered list of event arguments that are read back by position. An index at or past
 * the count yields null, and Get<T> then fails when T is a value type.
 */
using System.Collections.Generic;

public class EventParams
{
    private List<object> m_Params = new List<object>();
    public EventParams()
    {
    }

    public void Clear()
    {
        m_Params.Clear();
    }

    public void Add(object obj)
    {
        m_Params.Add(obj);
    }

    public object Get(int idx)
    {
        if(m_Params.Count <= idx)
        {
            return null;
        }
        return m_Params[idx];
    }

    public T Get<T>(int idx)
    {
        return (T)Get(idx);
    }

    public int GetCount()
    {
        return m_Params.Count;
    }
};
