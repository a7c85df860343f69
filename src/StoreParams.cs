/*
 * Keeps store product identifiers in private static string fields tagged as STORE design
 * parameters and looks them up by field name through reflection. The static constructor hands the
 * type to RemoteGameDesign before any GetSKU call, so lookups return whatever values that step
 * leaves.
 */
using System;
using System.Reflection;
using TaldeDex;

public class StoreParams
{
    [GameDesignParam("STORE", "")]
    static string gemsPack1 = "towerpower.inapp.gems1";

    [GameDesignParam("STORE", "")]
    static string gemsPack2 = "towerpower.inapp.gems2";

    [GameDesignParam("STORE", "")]
    static string gemsPack3 = "towerpower.inapp.gems3";

    [GameDesignParam("STORE", "")]
    static string gemsPack4 = "towerpower.inapp.gems4";

    [GameDesignParam("STORE", "")]
    static string gemsPack5 = "towerpower.inapp.gems5";

    [GameDesignParam("STORE", "")]
    static string coinsPack1 = "ingame.coins1";

    static StoreParams ()
    {
    	RemoteGameDesign.ProcessStaticParams(typeof(StoreParams));
    }

    public static string GetSKU (string id)
    {
        // The id must match a field name exactly: "gemsPack2" returns that field's value, while a
        // public, instance or misspelled name throws below.
        FieldInfo field = typeof(StoreParams).GetField (id, BindingFlags.NonPublic | BindingFlags.Static);
        if (field == null) {
            throw new Exception (string.Format ("Field {0} doesn't exist", id));
        }

        if (field.FieldType != typeof(string)) {
            throw new Exception (string.Format ("Field {0} isn't a string", id));
        }

        return field.GetValue (null) as string;
    }
}
