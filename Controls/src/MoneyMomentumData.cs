/*
 * Holds one scrip's sector, add date, price and weightage, plus one of three optional field
 * groups. Whichever constructor is called decides which fields are filled; all others keep their
 * defaults of empty strings and zero.
 */
namespace Controls
{
public class MoneyMomentumData
{
public int Token;
public string Sector = "";
public string Scrip = "";
public string AddDate = "";
public float Price;
public float Weightage;
public float ExitRate;
public string ExitDate = "";

public float Chg5p;
public float Chg10p;
public float Chg5m;
public float Chg10m;

public string msgDat = "";
public string msg = "";

/// <summary>
/// Entry plus the four change figures; ExitDate stays empty and ExitRate zero.
/// </summary>
public MoneyMomentumData(int tok, string sec, string scrip, string adddate, float price, float weightage, float chg5p, float chg10p, float chg5m, float chg10m)
{
   Token = tok;
   Sector = sec;
   Scrip = scrip;
   AddDate = adddate;
   Price = price;
   Weightage = weightage;
   Chg5p = chg5p;
   Chg10p = chg10p;
   Chg5m = chg5m;
   Chg10m = chg10m;
}
/// <summary>
/// Entry plus exit data; the four change figures stay zero.
/// </summary>
public MoneyMomentumData(int tok, string sec, string scrip, string adddate, float price, float weightage, string exitdate, float exitrate)
{
   Token = tok;
   Sector = sec;
   Scrip = scrip;
   AddDate = adddate;
   Price = price;
   Weightage = weightage;
   ExitDate = exitdate;
   ExitRate = exitrate;
}

/// <summary>
/// Message only: Token and the numeric fields stay zero, and Sector, Scrip and the dates stay
/// empty.
/// </summary>
public MoneyMomentumData(string md, string m)
{
    msgDat = md;
    msg = m;
}
}
}
