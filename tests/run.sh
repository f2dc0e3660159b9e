#!/bin/bash
# Builds the solution and runs every test under Xvfb on Mono; prints "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
dotnet build GalleNia.ShellControls.sln -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/net48/GalleNia.ShellControls.Tests.dll -noshadow -parallel none -xml /tmp/gallenia-tests.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as t
a = t.parse('/tmp/gallenia-tests.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {a.get('skipped')} skipped")
PY
exit $rc
