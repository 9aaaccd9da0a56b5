/*
 * The obstacle fragments the classic and PVP tracks are built from, read once from File/Fragment:
 * each fragment is a list of placements ("name&lane&posZ&posY&angle", z within one 210 m stretch),
 * and the groups 0-3 list the fragment ids from the easy opening ones to the hardest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class LevelFragment
{
    private static Dictionary<int, List<Obs>> fragments;
    private static List<int[]> groups;

    public static void Init()
    {
        if (fragments != null)
        {
            return;
        }
        fragments = new Dictionary<int, List<Obs>>();
        groups = new List<int[]>();
        Hashtable table = (Hashtable)MiniJSON.jsonDecode(DataHelper.ReadFile("Fragment"));
        foreach (ArrayList group in (ArrayList)table["groups"])
        {
            int[] ids = new int[group.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = int.Parse(group[i].ToString());
            }
            groups.Add(ids);
        }
        foreach (DictionaryEntry entry in (Hashtable)table["fragments"])
        {
            List<Obs> list = new List<Obs>();
            foreach (object item in (ArrayList)entry.Value)
            {
                string[] tempStr = item.ToString().Split('&');
                list.Add(new Obs(tempStr[0], int.Parse(tempStr[1]), float.Parse(tempStr[2], CultureInfo.InvariantCulture), float.Parse(tempStr[3], CultureInfo.InvariantCulture), int.Parse(tempStr[4])));
            }
            fragments[int.Parse(entry.Key.ToString())] = list;
        }
    }

    public static List<Obs> GetFragment(int id)
    {
        return fragments[id];
    }

    public static int[] GetFragmentGroupByType(int type)
    {
        return groups[type];
    }
}
