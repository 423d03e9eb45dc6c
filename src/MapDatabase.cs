using System.Collections.Generic;
using Dragon;

/// <summary>
/// The world map tiles the client knows, by cell: player castles and resource fields.
/// Every change is announced with GameCmd.NOTIFICATION_MAP_UPDATE, on which the shown grids are
/// read again.
/// </summary>
public class MapDatabase
{
    /// Push type of MapUserPush/MapResourcePush that takes a tile off the map; any other adds or
    /// replaces it.
    private const int PushRemove = 2;

    /// 是否已流亡 (the castle was destroyed and must be rebuilt)
    public bool isExile;

    private Dictionary<int, MapData> mapDic;

    public MapDatabase()
    {
        mapDic = new Dictionary<int, MapData>();
    }

    private static int Key(int x, int y)
    {
        return x * 10000 + y;
    }

    /// The tile at a cell, or null for an empty cell.
    public MapData GetMapData(int x, int y)
    {
        MapData data;
        mapDic.TryGetValue(Key(x, y), out data);
        return data;
    }

    /// A map query reply: the tiles it lists replace the ones kept.
    public void SetMapData(List<MapUser> users, List<MapResource> resources)
    {
        mapDic.Clear();
        if (users != null)
        {
            for (int i = 0; i < users.Count; i++)
            {
                AddUser(users[i]);
            }
        }
        if (resources != null)
        {
            for (int i = 0; i < resources.Count; i++)
            {
                AddRes(resources[i]);
            }
        }
    }

    public void SetMapUser(MapUser user, int type)
    {
        if (type == PushRemove)
        {
            mapDic.Remove(Key(user.pos.x, user.pos.y));
        }
        else
        {
            AddUser(user);
        }
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
    }

    public void SetMapRes(MapResource res, int type)
    {
        if (type == PushRemove)
        {
            mapDic.Remove(Key(res.x, res.y));
        }
        else
        {
            AddRes(res);
        }
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
    }

    private void AddUser(MapUser user)
    {
        MapData data = new MapData();
        data.mid = user.mid;
        data.type = eMapType.User;
        data.posX = user.pos.x;
        data.posY = user.pos.y;
        data.mapUser = new MapUserData();
        data.mapUser.uid = user.uid;
        data.mapUser.nickname = GameUtils.BytesToString(user.nickname);
        data.mapUser.gid = user.gid;
        data.mapUser.gname = GameUtils.BytesToString(user.gname);
        data.mapUser.tlevel = user.tlevel;
        data.mapUser.burning = user.burning;
        data.mapUser.floor = user.floor;
        mapDic[Key(data.posX, data.posY)] = data;
    }

    private void AddRes(MapResource res)
    {
        MapData data = new MapData();
        data.mid = res.mid;
        data.type = eMapType.Resource;
        data.posX = res.x;
        data.posY = res.y;
        data.mapRes = new MapResData();
        data.mapRes.ResetData(res, ConfigManager.Instance.GetConfig<MapFieldConfig>(res.cfid));
        mapDic[Key(data.posX, data.posY)] = data;
    }

    /// The player's castle moved to the reply's position: its tile goes with it.
    public void MoveCity(MoveCityRes res)
    {
        MapData data = TakeOwnCity();
        if (data != null)
        {
            data.posX = res.pos.x;
            data.posY = res.pos.y;
            mapDic[Key(data.posX, data.posY)] = data;
        }
        DatabaseManager.PlayerDatabase.SetMapPosition(res.pos);
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
    }

    /// After exile the castle is built again at the reply's position.
    public void RebuildCity(RebuildCityRes res)
    {
        isExile = false;
        DatabaseManager.PlayerDatabase.SetMapPosition(res.pos);
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
    }

    /// The castle was destroyed: its tile leaves the map until it is rebuilt.
    public void Exile()
    {
        isExile = true;
        TakeOwnCity();
        Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
    }

    /// Takes the player's castle tile off its cell and returns it, or null when the cell at the
    /// player's position holds no castle of the player's.
    private MapData TakeOwnCity()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        MapData data = GetMapData(player.posX, player.posY);
        if (data == null || data.type != eMapType.User || data.mapUser.uid != player.uid)
        {
            return null;
        }
        mapDic.Remove(Key(player.posX, player.posY));
        return data;
    }

    /// Sprite of a resource kind: the icon of its map field.
    public string GetResIcon(eResourceType type)
    {
        MapFieldConfig cfg = GetFieldConfig((int)type);
        return cfg == null ? string.Empty : ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
    }

    /// Name of a resource kind (eResourceType value): the name of its map field.
    public string GetMapFieldName(int type)
    {
        MapFieldConfig cfg = GetFieldConfig(type);
        return cfg == null ? string.Empty : LanguageManager.Instance.GetLanguage(cfg.name.ToString());
    }

    private MapFieldConfig GetFieldConfig(int type)
    {
        foreach (MapFieldConfig cfg in ConfigManager.Instance.GetConfigs<MapFieldConfig>().Values)
        {
            if (cfg.type == type)
            {
                return cfg;
            }
        }
        return null;
    }

    public void Clear()
    {
        mapDic.Clear();
    }
}
