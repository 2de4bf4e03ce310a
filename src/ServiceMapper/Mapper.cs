/*
 * Turns one deserialized assessment result into an Enclosure whose issues are tagged with a
 * category and a status. The constructor walks every domain item and maps its name to a category.
 * It then gathers both the item's own issues and the issues of each nested asset, converting each
 * from raw JSON into an Issueitem. An issue is kept only if no earlier one has the same
 * description, and the finished enclosure is added to enclosures.
 */
using Newtonsoft.Json;
using OVRAT_Project.ServiceWrapper;
using System.Collections.Generic;
using System.Linq;
using System;
using OVRAT_Project.Model;

namespace OVRAT_Project.ServiceMapper
{
   public class Mapper
    {
        /// <summary>
        /// Each Mapper constructor call adds exactly one enclosure here.
        /// </summary>
        public List<Enclosure> enclosures = new List<Enclosure>();

        public Mapper(Domains domains)
        {
            Enclosure enc = new Enclosure();
            enc.EnclosureName = domains.enclosureName;
            enc.Issues = new List<Issue>();

            for (int i = 0; i < domains.items.Count; i++)
            {
                CategoryTypeEnum _curCat;
                // Matching ignores case, so "General" and "general" both give GlobalSettings; any
                // name not listed falls to ServersAndIOModules, and a null name throws on ToLower.
                switch (domains.items[i].name.ToLower())
                {
                    case "general":
                        _curCat = CategoryTypeEnum.GlobalSettings;
                        break;
                    case "logical interconnect group":
                        _curCat = CategoryTypeEnum.Networks;
                        break;
                    case "server profiles":
                        _curCat = CategoryTypeEnum.Profiles;
                        break;
                    default:
                        _curCat = CategoryTypeEnum.ServersAndIOModules;
                        break;

                }


                foreach (var issue in domains.items[i].issues)
                {
                    Issue _issue = new Issue();

                    // Each element arrives as an untyped JSON object; ToString writes it back to
                    // JSON text so Newtonsoft can deserialize it into an Issueitem.
                    Issueitem issueitem = JsonConvert.DeserializeObject<Issueitem>(issue.ToString());
                    _issue.Action = issueitem.recommendation;
                    _issue.Description = issueitem.description;
                    _issue.Type = _curCat;
                    // Only critical maps to Critical; high, medium and low all become Warning, and
                    // any other severity leaves Status at the StatusEnum default.
                    switch (issueitem.severity.ToLower())
                    {
                        case "critical":
                            _issue.Status = StatusEnum.Critical;
                            break;
                        case "high":
                            _issue.Status = StatusEnum.Warning;
                            break;
                        case "medium":
                            _issue.Status = StatusEnum.Warning;
                            break;
                        case "low":
                            _issue.Status = StatusEnum.Warning;
                            break;
                    }

                    // Duplicates are judged by Description across the whole enclosure, not per
                    // domain, so the first occurrence wins: a later copy with a higher severity or
                    // another category is dropped.
                    if (enc.Issues.Where(iss => iss.Description == _issue.Description).Count() == 0)
                        enc.Issues.Add(_issue);


                }





                // Assets are read with the same Issueitem shape, and every issue of an asset takes
                // the category of the domain that contains it.
                foreach (var asset in domains.items[i].items)
                {
                    Issueitem issueitem = JsonConvert.DeserializeObject<Issueitem>(asset.ToString());

                    foreach (var issue in issueitem.issues)
                    {
                        Issue _issue = new Issue();
                        _issue.Type = _curCat;
                        Issueitem _issueitem = JsonConvert.DeserializeObject<Issueitem>(issue.ToString());
                        _issue.Action = _issueitem.recommendation;
                        _issue.Description = _issueitem.description;
                        switch (_issueitem.severity.ToLower())
                        {
                            case "critical":
                                _issue.Status = StatusEnum.Critical;
                                break;
                            case "high":
                                _issue.Status = StatusEnum.Warning;
                                break;
                            case "medium":
                                _issue.Status = StatusEnum.Warning;
                                break;
                            case "low":
                                _issue.Status = StatusEnum.Warning;
                                break;
                        }

                        if (enc.Issues.Where(iss => iss.Description == _issue.Description).Count() == 0)
                            enc.Issues.Add(_issue);
                    }


                }


            }
            // Runs once, after issues from every domain have been collected.
            enc.CalculateIssueDetails();
            enclosures.Add(enc);
        }

        public void DoMapping()
        {
        }
    }
}
