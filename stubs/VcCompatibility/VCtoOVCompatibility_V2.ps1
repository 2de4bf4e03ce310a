# Stand-in for the VC compatibility script, which is not in this repository: reads the Key=Value .cfg
# files of an unpacked VC backup and writes one hashtable with the domain, its enclosures and the
# migration checks, in the shape PowerShellManager and MapPSToEnclosure read.
param([bool]$fromTool, [string]$VcUnCompressed)

$objects = @(Get-ChildItem -Path $VcUnCompressed -Filter *.cfg -Recurse -File | Sort-Object FullName | ForEach-Object {
    $values = [ordered]@{}
    foreach ($line in Get-Content -LiteralPath $_.FullName) {
        $i = $line.IndexOf('=')
        if ($i -gt 0) { $values[$line.Substring(0, $i).Trim()] = $line.Substring($i + 1).Trim() }
    }
    [pscustomobject]$values
})

$domain = $objects | Where-Object Type -eq 'Domain' | Select-Object -First 1
if (-not $domain) { throw "No domain configuration found in $VcUnCompressed" }
$enclosures = @($objects | Where-Object Type -eq 'Enclosure' | Sort-Object { [int]($_.Id -replace '\D', '') })
$multi = $enclosures.Count -gt 1

$issues = [System.Collections.Generic.List[object]]::new()
function Add-Check([bool]$problem, [string]$status, [string]$description, [string]$action, [string]$type, [string]$source, [string]$sourceType) {
    if (-not $problem) { $status = 'Green'; $action = 'Green' }
    $issues.Add([pscustomobject][ordered]@{ Status = $status; Description = $description; Action = $action; Type = $type; Source = $source; SourceType = $sourceType })
}

foreach ($s in $objects | Where-Object Type -eq 'Server') {
    $bay = if ($multi) { "$($s.Enclosure):$($s.Bay)" } else { $s.Bay }
    Add-Check ($s.Model -notmatch 'G7|Gen8|Gen9') 'Critical' "$($s.ProductName),$($s.Model),$($s.ServerName),$($s.SerialNumber),in bay $bay is not a supported model" 'Replace the server with a G7, Gen8 or Gen9 model' 'Servers and IO modules' $s.Model 'Server'
}
foreach ($m in $objects | Where-Object Type -eq 'Interconnect') {
    Add-Check ($m.Name -notmatch 'Flex') 'Critical' "$($m.Name) at $($m.Enclosure):iobay$($m.Bay) is not a supported module" 'Replace the module with a Flex module' 'Servers and IO modules' $m.Name 'EnetModule'
}
Add-Check $multi 'Warning' 'Domain spans several enclosures' 'Migrate the enclosures one by one' 'Global settings' $domain.Name 'Domain'
foreach ($p in $objects | Where-Object Type -eq 'Profile') {
    Add-Check ([string]::IsNullOrEmpty($p.ServerBay)) 'Warning' "Profile $($p.Name) is not assigned to a server" 'Assign the profile to a server or delete it' 'Profiles' $p.Name 'Profile'
}

$status = if ($issues | Where-Object Status -eq 'Critical') { 'Critical' }
          elseif ($issues | Where-Object Status -eq 'Warning') { 'Warning' }
          else { 'Ready to Migrate' }

@{
    Name             = $domain.Name
    EnclosureName    = -join ($enclosures | ForEach-Object { "$($_.Name) ; " })
    EnclosureSerials = -join ($enclosures | ForEach-Object { "$($_.SerialNumber) ; " })
    Status           = $status
    Issues           = $issues.ToArray()
}
