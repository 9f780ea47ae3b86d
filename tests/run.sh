#!/usr/bin/env bash
# Installs what the program and its tests need (Debian's packages, as root), builds both, makes
# the PDF printer and runs the tests under Xvfb. Exits non-zero when a step or a test fails.
set -euo pipefail
cd "$(dirname "$0")/.."

packages="mono-devel mono-xbuild libgdiplus xvfb xauth nunit-console libnunit-cil-dev cups printer-driver-cups-pdf poppler-utils"
if ! dpkg -s $packages > /dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi

# The printer: CUPS with a queue named PDF, made the default, that writes PDF files.
pgrep -x cupsd > /dev/null || /usr/sbin/cupsd
for i in $(seq 1 20); do
    lpstat -r 2> /dev/null | grep -q "is running" && break
    sleep 0.5
done
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF

xbuild /nologo /v:minimal tests/RecipeTests/RecipeTests.csproj
cd tests/RecipeTests/bin/Debug
# A test that waits on a window nobody answers is stopped rather than left hanging.
timeout 900 xvfb-run -a nunit-console -nologo RecipeTests.dll
