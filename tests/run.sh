#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.." || exit 1
dotnet build CydeRex.slnx -v q -nologo || exit 1
cd tests/bin/Debug/net48 || exit 1
MONO_IOMAP=all timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe CydeRex.Tests.dll -noappdomain -parallel none -noshadow | tee xunit.log
status=$?
awk '/Total: /{for(i=1;i<=NF;i++){if($i=="Total:")t=$(i+1);if($i=="Failed:")f=$(i+1);if($i=="Errors:")e=$(i+1)}} END{gsub(",","",t);gsub(",","",f);gsub(",","",e);printf "%d passed, %d failed\n", t-f-e, f+e}' xunit.log
exit $status
