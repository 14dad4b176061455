#!/bin/bash
# The one test command: builds, starts the site on an empty log root, runs the tests, stops the site.
cd "$(dirname "$0")"
dotnet build tests/PaymentSolution.Tests.csproj || exit 1
# The site's start must make the log directories again.
rm -rf "$(sed -n 's/.*key="RootDirctory" value="\([^"]*\)".*/\1/p' PaymentSolution/src/Web.config)"
./run.sh &
site=$!
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Index.aspx && break
    sleep 1
done
dotnet test --no-build tests/PaymentSolution.Tests.csproj
status=$?
kill $site
wait $site
exit $status
