/*
 * Turns one Hashtable into an Enclosure with its parsed issues. Enclosure names and serials arrive
 * as semicolon-terminated text and are kept both as trimmed lists and as joined strings with the
 * semicolons removed. Each issue item is read as text by splitting on "Key=" markers and
 * semicolons, and a description with enough commas also yields the server's product, model, name,
 * serial and bay. Only the bay from "iobay" text is parsed under a catch; a missing key or
 * malformed text anywhere else throws out of the method.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections;

namespace OVRAT_Project.Model
{

    public class MapPSToEnclosure
    {
        /// <summary>
        /// Expects the keys EnclosureName, EnclosureSerials, Name, Status and Issues, the last
        /// holding an object array; a missing key makes ToString throw.
        /// </summary>
        public static Enclosure MapPSObjectToMainObject(Hashtable BaseObject)
        {

            Enclosure enc = new Enclosure();
            enc.EnclosureName = BaseObject["EnclosureName"].ToString();
            enc.SerialNumber = BaseObject["EnclosureSerials"].ToString();

            // The last piece is dropped because the text ends with ";": "A1; B2;" splits to "A1",
            // " B2" and "", which leaves "A1" and "B2" after trimming. Without the trailing
            // semicolon, the last real serial is lost.
            enc.Serials = enc.SerialNumber.Split(';').ToList();
            enc.Serials.RemoveAt(enc.Serials.Count - 1);
            for (int i = 0; i < enc.Serials.Count; i++)
            {
                enc.Serials[i] = enc.Serials[i].Trim();
            }

            // "A1; B2;" becomes "A1 B2", with the spaces kept.
            enc.SerialNumber = enc.SerialNumber.Replace(";", "");



            // Same split as for serials; more than one name makes Enclosure prefix bays with an
            // enclosure tag.
            enc.MEDNames = enc.EnclosureName.Split(';').ToList();
            enc.MEDNames.RemoveAt(enc.MEDNames.Count - 1);
            for (int i = 0; i < enc.MEDNames.Count; i++)
            {
                enc.MEDNames[i] = enc.MEDNames[i].Trim();
            }

            enc.EnclosureName = enc.EnclosureName.Replace(";", "");
            enc.DomainName = BaseObject["Name"].ToString();

            // Any other status text leaves Status at None.
            if (BaseObject["Status"].ToString() == "Critical")
                enc.Status = StatusEnum.Critical;
            else if (BaseObject["Status"].ToString() == "Warning")
                enc.Status = StatusEnum.Warning;
            else if (BaseObject["Status"].ToString() == "Ready to Migrate")
                enc.Status = StatusEnum.Passed;

           
            enc.Issues = new List<Issue>();
            Issue tempIssue;
            object[] issueObjects = (object[])BaseObject["Issues"];
            foreach (var item in issueObjects)
            {
                tempIssue = new Issue();
                string[] statusKey = new string[] { "Status=" };
                // Take item text such as "Status=Warning; Description=x; Action=y; Type=Networks;
                // Source=z; SourceType=EnetModule}". Everything after "Status=" is split on ";"
                // into six fields, from fields[0] "Warning" through fields[5] "
                // SourceType=EnetModule}". A semicolon inside any value shifts the later fields.
                string issueText = item.ToString().Split(statusKey, System.StringSplitOptions.None)[1];

                string[] fieldSeparator = new string[] { ";" };
                string[] commaSeparator = new string[] { "," };
                // Status is fields[0] as it stands, so the status word must follow "Status=" with
                // no space.
                string Status = issueText.Split(fieldSeparator, System.StringSplitOptions.None)[0];
                string[] fields = issueText.Split(fieldSeparator, System.StringSplitOptions.None);


                //Description. We can get the Slot and device from here
                string[] descriptionKey = new string[] { "Description=" };
                string Description = fields[1].Split(descriptionKey, System.StringSplitOptions.None)[1];

                // A description with at least five comma-separated fields is a server issue:
                // product, model, name, serial, and then the message text, commas and all.
                if (Description.Contains("," ))
                {
                    var descriptionParts= Description.Split(commaSeparator, System.StringSplitOptions.None);
                    if (descriptionParts.Length >=5)
                    {
                        // "P,M,srv1, SN1 ,bay text, more" keeps "bay text, more" as the
                        // description and " SN1 ", trimmed, as the serial.
                        Description=string.Join(",", descriptionParts, 4, descriptionParts.Length - 4);
                        tempIssue.ProductName = descriptionParts[0];
                        tempIssue.ModelName = descriptionParts[1];
                        tempIssue.ServerName = descriptionParts[2];
                        tempIssue.SerialNumber = descriptionParts[3].Trim();
                        tempIssue.SourceType = SourceTypeEnum.Server;
                        string tempStr = "";
                        // With "enc" in the text, the bay is the two characters after the first
                        // ":", so ":07" gives 7. Otherwise it is the text between "in bay" and "is
                        // not", so "in bay 3 is not" gives 3. A missing marker or non-numeric text
                        // throws out of the method.
                        if (Description.Contains("enc"))
                                tempStr = Description.Substring(Description.IndexOf(":") + 1, 2);
                        else
                                tempStr = Description.Substring(Description.IndexOf("in bay"), Description.IndexOf("is not") - Description.IndexOf("in bay")).Replace("in bay", "").Replace("is not", "").Trim();

                        tempIssue.Bay = System.Int32.Parse(tempStr);
                    }
                        
                        
                }

                string[] actionKey = new string[] { "Action=" };
                // Action and Type must sit in fields[2] and fields[3] with their keys, or the [1]
                // index throws.
                string Action = fields[2].Split(actionKey, System.StringSplitOptions.None)[1];

                string[] typeKey = new string[] { "Type=" };
                string Type = fields[3].Split(typeKey, System.StringSplitOptions.None)[1];


                // "iobay" marks the issue as EnetModule even after the server parse above; the
                // SourceType field read later can still override it.
                if (Description.Contains("iobay"))
                {
                    try
                    {
                        tempIssue.SourceType = SourceTypeEnum.EnetModule;
                        // Takes the two characters after "iobay"; if they don't parse, the
                        // exception leaves SourceType as EnetModule and Bay unset.
                        string tempStr = Description.Substring(Description.IndexOf("iobay"), 7).Replace("iobay", "").Trim();
                        tempIssue.Bay = System.Int32.Parse(tempStr);
                    }
                    catch (System.Exception) { }
                }




                // "Green" maps to Passed; any other text leaves Status at None.
                switch (Status)
                {

                    case "Critical":
                        tempIssue.Status = StatusEnum.Critical;
                        break;
                    case "Warning":
                        tempIssue.Status = StatusEnum.Warning;
                        break;
                    case "Green":
                        tempIssue.Status = StatusEnum.Passed;
                        break;
                    default:
                        break;

                }


                tempIssue.Description = Description;
                tempIssue.Action = Action;
                // EnclosureName here already has its semicolons removed.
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

                // Only items with six or more fields are added to Issues; shorter ones are parsed
                // and then dropped.
                if (fields.Length > 5)
                {
                    string[] sourceKey = new string[] { "Source=" };

                    tempIssue.Source = fields[4].Split(sourceKey, System.StringSplitOptions.None)[1];

                    string[] sourceTypeKey = new string[] { "SourceType=" };

                    string sourceType = fields[5].Split(sourceTypeKey, System.StringSplitOptions.None)[1];


                    string[] closingBrace = new string[] { "}" };

                    // Drops everything from the first "}" on, so "EnetModule}" reads as
                    // "EnetModule".
                    string sourceTypeName = sourceType.Split(closingBrace, System.StringSplitOptions.None)[0];

                    // A known SourceType overrides the type inferred from the description; any
                    // other text keeps the inferred one.
                    switch (sourceTypeName)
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
