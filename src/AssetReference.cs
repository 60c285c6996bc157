/*
 * Holds a string-keyed, reference-counted cache. AddNewAsset stores a value with count 1 or raises
 * the count, and AccessAsset raises it and returns the value. Release lowers it; at zero the
 * optional destroy callback runs and both tables drop the key, so each add or access needs one
 * matching Release.
 */
using System.Collections;

internal sealed class AssetReference<TValue> where TValue : class
{
    public delegate void DestroyAsset(TValue value);

    private DestroyAsset DestroyHandler;
    private Hashtable Cache = new Hashtable();
    private Hashtable Ref = new Hashtable();

    public AssetReference(DestroyAsset handler = null)
    {
        this.DestroyHandler = handler;
    }

    public void AddNewAsset(string key, TValue value)
    {
        if (value == null)
            return;

        // An existing key only gains a count, and the newly passed value is not stored, so the
        // first cached value stays.
        if (Ref.ContainsKey(key))
        {
            Ref[key] = (int)Ref[key] + 1;
        }
        else
        {
            Cache[key] = value;
            Ref[key] = 1;
        }
    }

    public TValue AccessAsset(string key)
    {
        if (Cache.ContainsKey(key))
        {
            Ref[key] = (int)Ref[key] + 1;
            return Cache[key] as TValue;
        }
        return null;
    }

    public void Release(string key)
    {
        // Unknown or already freed keys are ignored. For example, one add plus one access gives
        // count 2, and the second Release destroys the asset.
        if (Ref.ContainsKey(key))
        {
            Ref[key] = (int)Ref[key] - 1;
            if ((int)Ref[key] <= 0)
            {
                if (DestroyHandler != null)
                    DestroyHandler(Cache[key] as TValue);

                Cache.Remove(key);
                Ref.Remove(key);
            }
        }
    }

}
