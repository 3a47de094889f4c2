# ServerStatus.ps1: the state of the LorlaDor services on this server, run by ServerInfo's
# "Server Interface" button. A service is LorlaDor's when its name, display name or executable
# path names LorlaDor. Arguments are accepted and not used.
Get-WmiObject Win32_Service |
    Where-Object { "$($_.Name) $($_.DisplayName) $($_.PathName)" -like '*LorlaDor*' } |
    Sort-Object DisplayName |
    Format-Table DisplayName, Name, StartMode, State, StartName -AutoSize
