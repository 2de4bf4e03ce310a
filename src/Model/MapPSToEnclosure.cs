using System.Linq;
using System.Collections.Generic;
using System.Collections;

namespace OVRAT_Project.Model
{

    /// <summary>
    /// Converts one PowerShell result hashtable into an Enclosure; any missing key or unexpected
    /// format throws, because nothing is caught except during iobay parsing.
    /// </summary>
    public class MapPSToEnclosure
    {
        public static Enclosure MapPSObjectToMainObject(Hashtable BaseObject)
        {

            Enclosure enc = new Enclosure();
            enc.EnclosureName = BaseObject["EnclosureName"].ToString();
            enc.SerialNumber = BaseObject["EnclosureSerials"].ToString();

            // Names and serials are expected to end with ";", so the last split element, which is
            // empty, is dropped; without the trailing ";" the last real value would be lost.
            enc.Serials = enc.SerialNumber.Split(';').ToList();
            enc.Serials.RemoveAt(enc.Serials.Count - 1);
            for (int i = 0; i < enc.Serials.Count; i++)
            {
                enc.Serials[i] = enc.Serials[i].Trim();
            }

            // The display forms join the entries with the separators removed and no spaces added
            // between them.
            enc.SerialNumber = enc.SerialNumber.Replace(";", "");



            enc.MEDNames = enc.EnclosureName.Split(';').ToList();
            enc.MEDNames.RemoveAt(enc.MEDNames.Count - 1);
            for (int i = 0; i < enc.MEDNames.Count; i++)
            {
                enc.MEDNames[i] = enc.MEDNames[i].Trim();
            }

            enc.EnclosureName = enc.EnclosureName.Replace(";", "");
            enc.DomainName = BaseObject["Name"].ToString();

            // Any other status text leaves the enclosure status as None.
            if (BaseObject["Status"].ToString() == "Critical")
                enc.Status = StatusEnum.Critical;
            else if (BaseObject["Status"].ToString() == "Warning")
                enc.Status = StatusEnum.Warning;
            else if (BaseObject["Status"].ToString() == "Ready to Migrate")
                enc.Status = StatusEnum.Passed;

           
            enc.Issues = new List<Issue>();
            Issue tempIssue;
            object[] ObjArray = (object[])BaseObject["Issues"];
            foreach (var item in ObjArray)
            {
                tempIssue = new Issue();
                string[] IssueObj1 = new string[] { "Status=" };
                // Each issue is a formatted string; everything after "Status=" is split on ";"
                // into status, description, action, type, source and source type, in that order.
                string Severity = item.ToString().Split(IssueObj1, System.StringSplitOptions.None)[1].ToString();

                string[] IssueObj3 = new string[] { ";" };
                string[] IssueObj4 = new string[] { "," };
                string Status = Severity.Split(IssueObj3, System.StringSplitOptions.None)[0].ToString();
                string[] item2 = Severity.Split(IssueObj3, System.StringSplitOptions.None);


                //Description. We can get the Slot and device from here
                string[] IssueObj5 = new string[] { "Description=" };
                string Description = item2[1].Split(IssueObj5, System.StringSplitOptions.None)[1].ToString();

                // A description with at least five comma-separated fields is a server issue:
                // product, model, name, serial, and then the message text, commas and all.
                if (Description.Contains("," ))
                {
                    var strProd= Description.Split(IssueObj4, System.StringSplitOptions.None);
                    if (strProd.Length >=5)
                    {
                        Description=string.Join(",", strProd, 4, strProd.Length - 4);
                        tempIssue.ProductName = strProd[0];
                        tempIssue.ModelName = strProd[1];
                        tempIssue.ServerName = strProd[2];
                        tempIssue.SerialNumber = strProd[3].Trim();
                        tempIssue.SourceType = SourceTypeEnum.Server;
                        string tempStr = "";
                        // With "enc", the bay is the two characters after the first ":"; without
                        // it, the bay is the text between "in bay" and "is not". Int32.Parse
                        // throws on anything else.
                        if (Description.Contains("enc"))
                                tempStr = Description.Substring(Description.IndexOf(":") + 1, 2);
                        else
                                tempStr = Description.Substring(Description.IndexOf("in bay"), Description.IndexOf("is not") - Description.IndexOf("in bay")).Replace("in bay", "").Replace("is not", "").Trim();

                        tempIssue.Bay = System.Int32.Parse(tempStr);
                    }
                        
                        
                }

                string[] IssueObj6 = new string[] { "Action=" };
                string Action = item2[2].Split(IssueObj6, System.StringSplitOptions.None)[1].ToString();

                string[] IssueObj7 = new string[] { "Type=" };
                string Type = item2[3].Split(IssueObj7, System.StringSplitOptions.None)[1].ToString();


                if (Description.Contains("iobay"))
                {
                    try
                    {
                        tempIssue.SourceType = SourceTypeEnum.EnetModule;
                        // Takes the five characters after "iobay"; if they don't parse, the
                        // exception leaves SourceType as EnetModule and Bay unset.
                        string tempStr = Description.Substring(Description.IndexOf("iobay"), 7).Replace("iobay", "").Trim();
                        tempIssue.SourceType = SourceTypeEnum.EnetModule;
                        tempIssue.Bay = System.Int32.Parse(tempStr);
                    }
                    catch (System.Exception ee) { }
                }




                switch (Status)
                {

                    case "Critical":
                        tempIssue.Status = StatusEnum.Critical;
                        break;
                    case "Warning":
                        tempIssue.Status = StatusEnum.Warning;
                        break;
                    // The input spells passed as "Green"; any other status text leaves None.
                    case "Green":
                        tempIssue.Status = StatusEnum.Passed;
                        break;
                    default:
                        break;

                }


                tempIssue.Description = Description;
                tempIssue.Action = Action;
                tempIssue.EnclosureName = enc.EnclosureName;




                switch (Type)
                {
                    case "Global settings":
                        tempIssue.Type = CategoryTypeEnum.GlobalSettings;
                        break;
                    case "Servers and IO modules":
                        tempIssue.Type = CategoryTypeEnum.ServersAndIOModules;
                        break;
                    case "Profiles":
                        tempIssue.Type = CategoryTypeEnum.Profiles;
                        break;
                    case "Networks":
                        tempIssue.Type = CategoryTypeEnum.Networks;
                        break;
                    default:
                        break;

                }

                // Only issues that carry Source and SourceType fields are added; shorter entries
                // are parsed and then dropped.
                if (item2.Length > 5)
                {
                    string[] IssueObj8 = new string[] { "Source=" };

                    string tempSource = item2[4].Split(IssueObj8, System.StringSplitOptions.None)[1].ToString();
                    tempIssue.Source = tempSource;

                    string[] IssueObj9 = new string[] { "SourceType=" };

                    string sourceType = item2[5].Split(IssueObj9, System.StringSplitOptions.None)[1].ToString();


                    string[] IssueObj10 = new string[] { "}" };

                    string sourceType2 = sourceType.Split(IssueObj10, System.StringSplitOptions.None)[0].ToString();

                    // An explicit source type here overrides the type guessed from the description
                    // above.
                    switch (sourceType2)
                    {
                        case "EnetModule":
                            tempIssue.SourceType = SourceTypeEnum.EnetModule;
                            break;

                        case "FCModule":
                            tempIssue.SourceType = SourceTypeEnum.FCModule;
                            break;

                        case "Server":
                            tempIssue.SourceType = SourceTypeEnum.Server;
                            break;


                        default:
                            break;


                    }

                    enc.Issues.Add(tempIssue);
                }




            }




            return enc;
        }




    }
}
